/*
 * Wraps a TASDK indicator object with the settings the chart keeps for it: display series,
 * user-editable parameters, symbol and panel placement. Building from an IndicatorItem copies its
 * series styles, overlays stored defaults and reads the indicator's current property values into
 * Parameters; SetParameters later pushes Parameters back onto the indicator by reflection,
 * clamping out-of-range numbers. Calculate runs the indicator and returns each output series keyed
 * by display name, tracking how many records are done so a later call never starts past that
 * point. Rebuild swaps in a fresh instance of the same type, reapplies Parameters and resets that
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TASDK;
using System.Drawing.Drawing2D;
using M4.ChartTools.CustomIndicatorMenu;
using System.ComponentModel;
using System.Xml.Serialization;

namespace M4.Chart.ChartTools.TSIndicators.Base
{
    using Variable = TASDK.Variable;
    public class TSIndicatorResult
    {
        public double? Result { get; set; }
        public double? ReverseResult { get; set; }
    }

    /// <summary>
    /// Variable whose data is a fixed set of supplied values rather than the output of a
    /// calculation.
    /// </summary>
    public class SVAVariable : Variable
    {
        public SVAVariable(Dictionary<DateTime, decimal> values)
        {
            // Values are taken in the dictionary's enumeration order and converted from decimal to
            // double; the dates are dropped.
            Field.AddRange(values.Values.Select(x => (double)x));
        }

        protected override void CalculataResult(int startRecord, int size)
        {
            base.CalculataResult(startRecord, size);
            // Pads Field up to size with copies of Value: 10 stored values and size 12 append two
            // copies.
            if (size > Field.Count)
            {
                Field.AddRange(Enumerable.Repeat(Value, size - Field.Count));
            }
        }
    }

    [Serializable]
    public class IndicatorParameters
    {
        public string Name { get; set; }

        [Browsable(false)]
        public ParameterType Type { get; set; }

        public object Value { get; set; }
        public string DefaultValue { get; set; }

        [NonSerialized]
        public List<ComboboxParameterItem> Items;

        public IndicatorParameters()
        {

        }

        /// <summary>
        /// When no value is given, a default is chosen by type: 1 for Int, 1.0 for Double, 0 for
        /// MaType and PointOrPercent, and an empty string for Source and SVAName; any other type,
        /// such as Symbol, keeps null.
        /// </summary>
        public IndicatorParameters(string name, ParameterType displayType, object value = null)
        {
            Name = name;
            Type = displayType;

            if (value == null)
            {
                switch (displayType)
                {
                    case ParameterType.Int:
                        value = 1;
                        break;
                    case ParameterType.Double:
                        value = (double)1;
                        break;
                    case ParameterType.Source:
                        value = string.Empty;
                        break;
                    case ParameterType.MaType:
                        value = 0;
                        break;
                    case ParameterType.PointOrPercent:
                        value = 0;
                        break;
                    case ParameterType.SVAName:
                        value = string.Empty;
                        break;
                }
            }

            Value = value;
        }
    }

    [Serializable]
    public class TSIndicator
    {

        [NonSerialized]
        private Variable _variableIndicator;

        public int CalculatedRecordCount { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Symbol { get; set; }
        public bool AddToNewPanel { get; set; }
        public Parameter3D Parameter3D { get; set; }
        public List<IndicatorParameters> Parameters { get; set; } = new List<IndicatorParameters>();
        public List<CustomIndicatorSeries> Series { get; set; } = new List<CustomIndicatorSeries>();
        [XmlIgnore]
        public Variable TASDKIndicator { get { return _variableIndicator; } set { _variableIndicator = value; } }

        public TSIndicator() { }

        /// <summary>
        /// Series styles come from the IndicatorItem first and are then replaced by any defaults
        /// stored for this indicator name; the parameter list is built last, from the indicator
        /// object's current property values.
        /// </summary>
        public TSIndicator(int id, IndicatorItem indicator)
        {
            Id = id;
            Name = indicator.Name;
            AddToNewPanel = !indicator.Overlay;
            foreach (var s in indicator.Series)
            {
                var series = new CustomIndicatorSeries();
                // The item's PriceColor becomes the line color, and its LineColor becomes the
                // label font color.
                series.Color = s.PriceColor;
                series.FontColor = s.LineColor;
                series.Name = s.SubName;
                series.PlotType = (PlotType)s.LineStyle;
                series.Style = (IndicatorDashStyle)s.DashStyle;
                series.Thickness = s.Width;
                Series.Add(series);
            }
            // Overlays stored defaults through the application-wide DefaultSettingsManager, keyed
            // as indicator name plus series name.
            M4.Trading.Base.TradingLink.Manager.DefaultSettingsManager.Get(Name, Series);
            _variableIndicator = indicator.IndciatorObject;

            GetDefaultParameters();
        }

        /// <summary>
        /// Starts with only a Symbol parameter and no indicator object, and places the indicator on
        /// its own panel.
        /// </summary>
        public TSIndicator(string name)
        {
            Name = name;
            AddToNewPanel = true;
            Parameters.Add(new IndicatorParameters("Symbol", ParameterType.Symbol));
        }

        public void SetId(int id)
        {
            Id = id;
        }

        public string GetSymbol()
        {
            // Takes the Value of the first Symbol-type parameter when it is a string; a missing
            // parameter or a non-string value falls back to the Symbol property.
            var symbolParameter = Parameters.Find(p => p.Type == ParameterType.Symbol)?.Value as string;
            return symbolParameter ?? Symbol;
        }

        public void Init()
        {
            if (_variableIndicator is VariableIndicator)
               (_variableIndicator as VariableIndicator).InitIndicator();
        }

        public void Rebuild()
        {
            // Acts only when an indicator object exists. The old instance's field, source and
            // result lists are emptied, and a new instance of the same runtime type is made with
            // its parameterless constructor. Parameters are copied onto it, and the zeroed count
            // makes the next Calculate start at record 0.
            var prev = _variableIndicator;
            if (prev != null)
            {
                prev.Field.Clear();
                prev.SourceList.Clear();
                prev.ResultsList.Clear();
                var indicatorType = prev.GetType();
                _variableIndicator = Activator.CreateInstance(indicatorType) as Variable;
                SetParameters();
                CalculatedRecordCount = 0;
            }
        }

        /// <summary>
        /// Assigns source to the public property named propertyName by reflection, then calls the
        /// indicator's SetSource; a name with no matching public property leaves property null, and
        /// SetValue throws.
        /// </summary>
        public void SetSource(string propertyName, Variable source)
        {
            if (_variableIndicator != null)
            {
                var indicatorType = _variableIndicator.GetType();
                var property = indicatorType.GetProperty(propertyName);
                property.SetValue(_variableIndicator, source, null);
                _variableIndicator.SetSource(source);
            }
        }

        public void UpdateParams()
        {
            SetParameters();
        }

        /// <summary>
        /// Matches by position: the j-th entry of Series names the j-th TASDK series, so both lists
        /// must be in the same order. Returns null when the indicator is not a VariableIndicator or
        /// no name matches.
        /// </summary>
        public Variable GetSourceBySeriesName(string seriesName)
        {
            Variable variable = null;
            if (_variableIndicator is VariableIndicator)
            {
                var series = (_variableIndicator as VariableIndicator).GetSeries();
                for (var j = 0; j < series.Count; j++)
                {
                    if (object.Equals(Series[j].Name, seriesName))
                    {
                        variable = series[j];
                        break;
                    }
                }
            }
            return variable;
        }

        public Dictionary<string, List<double>> Calculate(int startRecord, int recordCount)
        {
            // Clamps the start to what has already been calculated, so no records are skipped:
            // with CalculatedRecordCount 100 and startRecord 150, calculation starts at 100.
            if (startRecord > CalculatedRecordCount)
               startRecord = CalculatedRecordCount;

            _variableIndicator.SetNeedRecalculate();
            _variableIndicator.Calculate(startRecord, recordCount);

            var dict = new Dictionary<string, List<double>>();
            if (_variableIndicator is VariableIndicator)
            {
                var series = (_variableIndicator as VariableIndicator).GetSeries();
                // Output series are keyed by the display name of the Series entry at the same
                // index, and two entries with the same display name leave only the later list. The
                // lists are the indicator's own objects, not copies.
                for (int i = 0; i < series.Count; i++)
                {
                    var seriesName = Series[i].DisplayName;
                    dict[seriesName] = series[i].Field.Field;
                }
            }
            else
                dict[_variableIndicator.Name] = _variableIndicator.Field.Field;

            // Records recordCount as the calculated count, which caps the start of the next call.
            CalculatedRecordCount = recordCount;

            return dict;
        }

        #region Private Methods

        /// <summary>
        /// Builds Parameters from the TASDK parameter description. Because &amp;&amp; binds tighter
        /// than ||, the source test reads SourceList, or Source with a default source set; the
        /// first such parameter adds a single Symbol parameter. A matching Source is then skipped,
        /// while a SourceList is still added with its current value.
        /// </summary>
        private void GetDefaultParameters()
        {
            if (!(_variableIndicator is VariableIndicator))
                return;

            var indicator = _variableIndicator as VariableIndicator;
            var parameters = TASDKHelper.GetIndicatorParameters(indicator);

            var hasSymbolParameter = false;
            for (int j = 0; j < parameters.Count; j++)
            {
                var parameter = parameters[j];
                var value = indicator.GetType().GetProperty(parameter.PropertyName).GetValue(indicator, null);
                if (parameter.Type == IndicatorParameterType.SourceList || parameter.Type == IndicatorParameterType.Source && !string.IsNullOrEmpty(parameter.DefaultSource))
                {
                    if (!hasSymbolParameter)
                    {
                        hasSymbolParameter = true;
                        var symbolParameter = new IndicatorParameters("Symbol", ParameterType.Symbol);
                        Parameters.Add(symbolParameter);
                    }
                    if (parameter.Type != IndicatorParameterType.SourceList)
                        continue;
                }

                // value is the property's current value, read above, so the indicator's own
                // defaults become the initial Value; DefaultValue keeps the TASDK default text.
                var indicatorParameter = new IndicatorParameters(parameter.Name, parameter.Type, value);
                indicatorParameter.DefaultValue = parameter.DefaultValue;
                Parameters.Add(indicatorParameter);
            }
        }

        /// <summary>
        /// For each TASDK parameter, finds the first entry in Parameters with the same Name and
        /// writes its Value onto the indicator property. Source parameters are not written here;
        /// SetSource attaches them.
        /// </summary>
        private void SetParameters()
        {
            if (!(_variableIndicator is VariableIndicator))
                return;

            var indicator = _variableIndicator as VariableIndicator;
            var parameters = TASDKHelper.GetIndicatorParameters(indicator);
            for (int j = 0; j < parameters.Count; j++)
            {
                var parameter = parameters[j];
                var property = indicator.GetType().GetProperty(parameter.PropertyName);
                var oldValue = property.GetValue(indicator, null);
                for (int i = 0; i < Parameters.Count; i++)
                {
                    var par = Parameters[i];
                    if (par.Name == parameter.Name)
                    {
                        switch (parameter.Type)
                        {
                            case IndicatorParameterType.Source:
                                break;
                            case IndicatorParameterType.Int:
                                // Periods below 1 are raised to 1, except for ADI, and the clamped
                                // value is also written back into Parameters: 0 becomes 1 both
                                // there and on the indicator.
                                if ((int)par.Value < 1 && indicator.GetType() != typeof(ADI))
                                    par.Value = 1;
                                property.SetValue(indicator, par.Value, null);
                                break;
                            case IndicatorParameterType.Double:
                                // Doubles below 0.0001, including zero and negatives, are raised
                                // to 0.0001 in the same way.
                                if ((double)par.Value < 0.0001)
                                    par.Value = 0.0001;
                                property.SetValue(indicator, par.Value, null);
                                break;
                            case IndicatorParameterType.String:
                            case IndicatorParameterType.MaType:
                            case IndicatorParameterType.SourceList:
                                property.SetValue(indicator, par.Value, null);
                                break;
                        }
                        // Stops at the first name match, so a later entry in Parameters with the
                        // same name is ignored.
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
