/*
 * Computes TradeScript indicator series for a list of price bars. Bars carrying the InvalidValue
 * marker in any price are removed before the script runs and put back afterwards, so every output
 * series lines up with the caller's input. The public GetSeries overload filters the bars, builds
 * a ScriptOutput, and calls the inner GetSeries. The inner overload loads the bars, feeds in SVA
 * study values through SetSVAScripts and GetSvaValues, and runs the script. Script errors reach
 * callers both as thrown InvalidOperationException and through the forwarded OnScriptError event.
 * The TSExtensions methods then pick named fields such as RESULT, Date and Close out of the
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonObjects;
using M4.Chart.ChartTools.SVAIndicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Common;
using Modulus.TradeScript;
using Telerik.WinControls;

namespace M4.Chart.ChartTools.TSIndicators.Custom
{
    /// <summary>
    /// manages TradeScript use
    /// </summary>
    public class ScriptManager
    {
        private const string License = "YOUR_TRADESCRIPT_LICENSE_KEY";

        /// <summary>
        /// Marker value used both ways: a bar price equal to it marks the bar as empty, and the
        /// same value is written into every output series at that bar's position.
        /// </summary>
        private const double InvalidValue = -987654321d;

        private SVAIndicatorsManager _svaManager;

        public event EventHandler<ScriptErrorEventArgs> OnScriptError;

        public ScriptManager()
        {
            this._svaManager = SVAIndicatorsManager.Manager;
        }

        /// <summary>
        /// returns ScriptOutput
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ScriptOutput GetScriptOutput(IList<BarData> data)
        {
            if(data == null || data.Count == 0)
            {
                throw new ArgumentException(@"Not enough data for calculation.", nameof(data));
            }

            // The data argument is only checked here, never loaded; bars are appended later by the
            // inner GetSeries.
            var scriptOutput = new ScriptOutput { License = License, IgnorePeriodLengthError = true };

            return scriptOutput;
        }

        /// <summary>
        /// Maps the index of each bar whose open, high, low or close exactly equals InvalidValue to
        /// that bar's date. Example: five bars where bars 1 and 3 hold the marker give {1: date1,
        /// 3: date3}.
        /// </summary>
        public static Dictionary<int, DateTime> GetEmptyIndexes(IList<BarData> data)
        {
            var result = new Dictionary<int, DateTime>();
            for (var i = 0; i < data.Count; i++)
            {
                var bar = data[i];
                if (bar.OpenPrice == InvalidValue || 
                    bar.HighPrice == InvalidValue || 
                    bar.LowPrice == InvalidValue || 
                    bar.ClosePrice == InvalidValue)
                {
                    result[i] = bar.TradeDate;
                }
            }
            return result;
        }

        /// <summary>
        /// Requires at least one bar, since data[0] and data.Last() give the date range used to
        /// load SVA studies. Records are cleared first so repeated calls on one ScriptOutput do not
        /// stack bars.
        /// </summary>
        public List<TaSdkField> GetSeries(string symbol, string feedName, string scriptText, ScriptOutput scriptOutput, IList<BarData> data)
        {
            scriptOutput.ClearRecords();

            for (var i = 0; i < data.Count; i++)
            {
                scriptOutput.AppendBar(data[i]);
            }

            // SVA values must be set before the script runs; a non-empty string here is the first
            // SVA failure and stops the run.
            var errorString = SetSVAScripts(symbol, feedName, data[0].TradeDate, data.Last().TradeDate, scriptText, scriptOutput);

            if (!string.IsNullOrEmpty(errorString))
            {
                throw new InvalidOperationException(errorString);
            }

            // Errors reported by the script engine come back through errorString and are turned
            // into exceptions as well.
            var resultSeries = scriptOutput.GetScriptOutput(scriptText, ref errorString).ToList();

            if (!string.IsNullOrEmpty(errorString))
            {
                throw new InvalidOperationException(errorString);
            }

            return resultSeries;
        }

        /// <summary>
        /// Returns null when every bar is empty. Otherwise each series name maps to a list with one
        /// value per input bar.
        /// </summary>
        public Dictionary<string, List<double>> GetSeries(string scriptText, string symbol, string feedName, IList<BarData> data)
        {
            if (data == null || data.Count == 0)
            {
                throw new ArgumentException(@"Not enough data for calculation.", nameof(data));
            }
            var emptyIndexes = GetEmptyIndexes(data);
            var emptyDataBars = new List<BarData>();
            for (int i = 0; i < data.Count; i++)
            {
                if (!emptyIndexes.ContainsKey(i))
                {
                    // Despite its name, emptyDataBars collects only the bars that are not empty,
                    // in their original order.
                    emptyDataBars.Add(data[i]);
                }
            }
            if (emptyDataBars.Count == 0)
            {
                return null;
            }

            string normalizedText = ScriptHelper.Normalize(scriptText);
            var scriptOutput = GetScriptOutput(emptyDataBars);
            // Engine errors raised while the script runs are forwarded to this manager's
            // OnScriptError subscribers.
            scriptOutput.OnScriptError += ScriptError;

            var series = new Dictionary<string, List<double>>();
            var resultSeries = GetSeries(symbol, feedName, normalizedText, scriptOutput, emptyDataBars);
            foreach (var item in resultSeries)
            {
                series[item.Name] = item.Variable.Field.Field;
            }
            //if empty points
            foreach (var resultCollectionItem in resultSeries)
            {
                // Each field must hold one value per appended bar for the positions to line up.
                // With bars 1 and 3 empty out of five, a three-value result gets the marker
                // inserted at 1 and then at 3, giving five values, as long as the keys are visited
                // in ascending order.
                foreach (var index in emptyIndexes.Keys)
                {
                    //add empty values for empty bars
                    series[resultCollectionItem.Name].Insert(index, InvalidValue);
                }
            }
            //get Date series from Ta-lib result series
            var dateSerie = resultSeries.GetDateSeries();
            if (dateSerie != null)
            {
                //add dates for empty bar indexes
                foreach (var index in emptyIndexes)
                {
                    // In the Date series the inserted markers are replaced with the empty bar's
                    // own date in ticks, so dates stay continuous.
                    series[dateSerie.Name][index.Key] = index.Value.Ticks;
                }
            }

            scriptOutput.OnScriptError -= ScriptError;
            return series;
        }

        private void ScriptError(object sender, ScriptErrorEventArgs args)
        {
            OnScriptError?.Invoke(sender,args);
        }

        /// <summary>
        /// Returns an empty string when every SVA study named in the script loaded with values. It
        /// stops at the first study that is unknown or has no records and returns a message for it.
        /// </summary>
        private string SetSVAScripts(string symbol, string feedName, DateTime startDate, DateTime endDate, string script, ScriptOutput scriptOutput)
        {
            string result = string.Empty;
            var svaList = scriptOutput.GetSVA(script);
            if (svaList.Count() > 0)
            {
                foreach (var sva in svaList)
                {
                    var values = GetSvaValues(sva, symbol, feedName, startDate, endDate);
                    if (values != null)
                    {
                        if (values.Count > 0)
                        {
                            // Study values are passed to the engine as parallel date and value
                            // lists, with decimals converted to double.
                            scriptOutput.SetSVAValues(sva, values.Keys.ToList(), values.Values.Select(x => (double)x).ToList());
                        }
                        else
                        {
                            result = @"No records loaded for symbol " + symbol;
                            break;
                        }
                    }
                    else
                    {
                        result = "Undefined SVA function '" + sva + "'";
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the SVA lines for the symbol, feed and date range, then looks up the named study.
        /// Returns null when no study by that name exists.
        /// </summary>
        private Dictionary<DateTime, decimal> GetSvaValues(string svaName,string symbol, string feedName, DateTime startDate, DateTime endDate)
        {
            Dictionary<DateTime, decimal> values = null;
            _svaManager.GetSVALines(symbol, feedName, startDate, endDate);
            SVAStudy study = _svaManager.Find(symbol, feedName, svaName);
            if (study != null)
            {
                values = study.Values;
            }
            return values;
        }

        private void NotifyError(string message)
        {
            // Shows the message in a modal Telerik box with an OK button and an error icon.
            RadMessageBox.Show(message, "Script Error", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
        }
    }

    /// <summary>
    /// Extension methods for TradeScript
    /// </summary>
    public static class TSExtensions
    {
        /// <summary>
        /// Gets the value for result field of trade script.
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static TaSdkField GetResultSeries(this List<TaSdkField> series)
        {
            // Find matches the exact, case-sensitive name and returns null when no field has it.
            return series.Find(s => s.Name == "RESULT");
        }

        public static TaSdkField GetReverseResultSeries(this List<TaSdkField> series)
        {
            return series.Find(s => s.Name == "REVERSE_RESULT");
        }

        /// <summary>
        /// Gets the date field.
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static TaSdkField GetDateSeries(this List<TaSdkField> series)
        {
            return series.Find(s => s.Name == "Date");
        }

        /// <summary>
        /// Gets the close field.
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static TaSdkField GetCloseSeries(this List<TaSdkField> series)
        {
            return series.Find(s => s.Name == "Close");
        }

        /// <summary>
        /// Gets the value for result parameter of trade script.
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static List<double> GetResultSeries(this Dictionary<string, List<double>> series)
        {
            // TryGetValue leaves result null when the key is absent.
            series.TryGetValue("RESULT", out var result);
            return result;
        }

        public static List<double> GetReverseResultSeries(this Dictionary<string, List<double>> series)
        {
            series.TryGetValue("REVERSE_RESULT", out var result);
            return result;
        }


        public static List<double> GetDateSeries(this Dictionary<string, List<double>> series)
        {
            series.TryGetValue("Date", out var result);
            return result;
        }

        public static List<double> GetCloseSeries(this Dictionary<string, List<double>> series)
        {
            series.TryGetValue("Close", out var result);
            return result;
        }

        /// <summary>
        /// Gets the last result value.
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static TSIndicatorResult GetResultLastValue(this Dictionary<string, List<double>> series)
        {
            // A null dictionary or a missing key gives a null Result or ReverseResult. An empty
            // list gives 0, because LastOrDefault on a list of doubles returns 0.
            var resultSeries = series?.GetResultSeries();
            var reverseResultSeries = series?.GetReverseResultSeries();
            var result = new TSIndicatorResult
            {
                Result = resultSeries?.LastOrDefault(),
                ReverseResult = reverseResultSeries?.LastOrDefault(),
            };
            return result;
        }

    }
}
