using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonObjects;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.Chart.ChartComponent.Indicators
{
    /// <summary>
    /// A Quant Script study calculated over one symbol's bars: its script runs through
    /// TradeScript and its RESULT and REVERSE_RESULT series become the indicator's series, named
    /// and placed as its ChartFormula says.
    /// </summary>
    public class CustomIndicator
    {
        private const string RESULT_SERIES = "RESULT";
        private const string REVERSE_RESULT_SERIES = "REVERSE_RESULT";

        private readonly ScriptManager _scriptManager = new ScriptManager();
        private Dictionary<string, List<double>> _series = new Dictionary<string, List<double>>();
        private List<BarData> _data = new List<BarData>();
        private string _script;
        private string _feedName;

        public int Id { get; }
        public string Symbol { get; private set; }
        public ChartFormula ChartFormula { get; }
        public string Name => ChartFormula.Name;

        /// <summary>
        /// Styles of the series, by series name (RESULT, REVERSE_RESULT).
        /// </summary>
        public List<CustomIndicatorSeries> CustomSeries { get; set; }

        public Parameter3D Parameter3D { get; set; }

        public CustomIndicator(int id, string symbol, ChartFormula chartFormula)
        {
            Id = id;
            Symbol = symbol;
            ChartFormula = chartFormula;
        }

        /// <summary>
        /// A study of a quote list column: its series keep the plain names RESULT and
        /// REVERSE_RESULT.
        /// </summary>
        public CustomIndicator(string symbol, ItemWrapper formula)
            : this(0, symbol, new ChartFormula(symbol, formula, RESULT_SERIES, REVERSE_RESULT_SERIES))
        {
        }

        public void SetSymbol(string symbol)
        {
            Symbol = symbol;
            ChartFormula.Symbol = symbol;
        }

        /// <summary>
        /// Reads the study's script (decoded with its password) and takes the bars it runs over.
        /// </summary>
        public async Task Init(string feedName, List<BarData> data)
        {
            _feedName = feedName;
            var formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(ChartFormula.Formula);
            if (formula == null)
            {
                throw new ArgumentException("Can't create custom indicator.", "formula");
            }

            _script = await formula.GetFormula();
            Reset(data);
        }

        /// <summary>
        /// Takes a new bar list; the next Calculate runs over all of it.
        /// </summary>
        public void Reset(List<BarData> data)
        {
            _data = data ?? new List<BarData>();
            _series = new Dictionary<string, List<double>>();
        }

        /// <summary>
        /// Appends the quote's bar when it is newer than the last one. A bar of the current date is
        /// already in the list the indicator shares with its owner.
        /// </summary>
        public void UpdateSeries(QuoteUpdate update)
        {
            if (update?.Bar == null)
            {
                return;
            }

            if (_data.Count == 0 || update.Bar.TradeDate > _data[_data.Count - 1].TradeDate)
            {
                _data.Add(update.Bar);
            }
        }

        /// <summary>
        /// Runs the script. TradeScript evaluates the whole bar list, so every record is
        /// calculated again whatever the range asked for.
        /// </summary>
        public void Calculate(int startRecord, int recordCount)
        {
            if (string.IsNullOrEmpty(_script) || _data.Count == 0)
            {
                return;
            }

            _series = _scriptManager.GetSeries(_script, Symbol, _feedName, _data) ?? new Dictionary<string, List<double>>();
        }

        public void Calculate()
        {
            Calculate(0, _data.Count);
        }

        public List<double> GetResultSeries()
        {
            return _series.GetResultSeries();
        }

        public List<double> GetReverseResultSeries()
        {
            return _series.GetReverseResultSeries();
        }

        /// <summary>
        /// The RESULT and REVERSE_RESULT series the script produced, under their chart names. Empty
        /// before the first calculation.
        /// </summary>
        public List<SeriesData> GetSeriesData()
        {
            var result = new List<SeriesData>();
            var values = GetResultSeries();
            if (values != null)
            {
                result.Add(new SeriesData { SeriesName = ChartFormula.ResultSeria, Data = values.ToArray(), PanelIndex = ChartFormula.ResultSeriaPanel });
            }

            values = GetReverseResultSeries();
            if (values != null)
            {
                result.Add(new SeriesData { SeriesName = ChartFormula.ReverseResultSeria, Data = values.ToArray(), PanelIndex = ChartFormula.ReverseResultSeriaPanel });
            }

            return result;
        }

        /// <summary>
        /// One of the indicator's series as a source of a built-in indicator, or null for a name
        /// that isn't one of them.
        /// </summary>
        public TASDK.Variable GetSourceBySeriesName(string seriesName)
        {
            var series = GetSeriesData().Find(x => x.SeriesName == seriesName);
            if (series == null)
            {
                return null;
            }

            var variable = new TASDK.Variable { Name = seriesName };
            variable.Field.AddRange(series.Data);
            return variable;
        }
    }
}
