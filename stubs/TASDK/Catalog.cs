// Stand-in for TASDK (the technical-analysis SDK used by the chart indicators): indicator
// parameters, categories and the catalog of built-in indicators (TASDKHelper).
// Small working replacement, written from the callers in 005_M4.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;

namespace TASDK
{
    /// <summary>The kind of an indicator parameter.</summary>
    public enum ParameterType
    {
        Int,
        Double,
        String,
        Source,
        SourceList,
        MaType,
        PointOrPercent,
        Symbol,
        SVAName,
    }

    /// <summary>The names the library also gives to the parameter kinds.</summary>
    public static class IndicatorParameterType
    {
        public const ParameterType Int = ParameterType.Int;
        public const ParameterType Integer = ParameterType.Int;
        public const ParameterType Double = ParameterType.Double;
        public const ParameterType Float = ParameterType.Double;
        public const ParameterType String = ParameterType.String;
        public const ParameterType Source = ParameterType.Source;
        public const ParameterType Variable = ParameterType.Source;
        public const ParameterType Field = ParameterType.Source;
        public const ParameterType SourceList = ParameterType.SourceList;
        public const ParameterType MaType = ParameterType.MaType;
        public const ParameterType MAType = ParameterType.MaType;
        public const ParameterType Boolean = ParameterType.PointOrPercent;
        public const ParameterType SVAStudy = ParameterType.SVAName;
        public const ParameterType VariableSVA = ParameterType.SVAName;
        public const ParameterType SVABreakPoint = ParameterType.SVAName;
    }

    public enum CategoryType
    {
        [Description("Moving Averages")] MovingAverage,
        [Description("Oscillators")] Oscillator,
        [Description("Momentum")] Momentum,
        [Description("Volatility")] Volatility,
        [Description("Volume")] Volume,
        [Description("SVA")] SVA,
        [Description("Logic Operations")] LogicOperation,
        [Description("Compare")] Compare,
        [Description("True Range")] TrueRange,
        [Description("Slope")] Slope,
        [Description("Savitzky-Golay Smoothing")] SavitzkyGolaySmoothing,
        [Description("Fields")] Fields,
    }

    /// <summary>A default indicator of a trading-system condition.</summary>
    public enum IndicatorType
    {
        W_NONE = 0,
        NoDefault = W_NONE,
        Customer = 1,
    }

    /// <summary>How an indicator series is drawn (0 line, 1 histogram).</summary>
    public enum SeriesPlotStyle
    {
        Line = 0,
        Histogram = 1,
    }

    /// <summary>Marks an indicator property as one of its parameters.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class IndicatorInputAttribute : Attribute
    {
        public IndicatorInputAttribute(int order, string name, ParameterType type)
        {
            Order = order;
            Name = name;
            Type = type;
        }
        public int Order { get; }
        public string Name { get; }
        public ParameterType Type { get; }
        /// <summary>For a source: the price field ("open", "high", "low", "close", "volume")
        /// taken from the indicator's symbol instead of a chosen series.</summary>
        public string DefaultSource { get; set; }
    }

    /// <summary>One parameter of an indicator: the property that holds it and its kind.</summary>
    public class IndicatorParameter
    {
        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public string PropertyName { get; set; }
        public string DefaultSource { get; set; }
        public string DefaultValue { get; set; }
    }

    /// <summary>The look of one output series of an indicator.</summary>
    public class IndicatorSeriesStyle
    {
        public string SubName { get; set; } = "";
        public Color PriceColor { get; set; } = Color.Blue;
        public Color LineColor { get; set; } = Color.Black;
        public SeriesPlotStyle LineStyle { get; set; } = SeriesPlotStyle.Line;
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public int Width { get; set; } = 1;
    }

    /// <summary>An entry of the indicator catalog.</summary>
    public class IndicatorItem
    {
        public string Name { get; set; }
        public CategoryType Category { get; set; }
        /// <summary>True when the indicator is drawn over the prices.</summary>
        public bool Overlay { get; set; }
        public List<IndicatorSeriesStyle> Series { get; set; } = new List<IndicatorSeriesStyle>();
        /// <summary>The indicator that computes the values.</summary>
        public Variable IndciatorObject { get; set; }

        /// <summary>A copy with its own new indicator object.</summary>
        public IndicatorItem Clone() => new IndicatorItem
        {
            Name = Name,
            Category = Category,
            Overlay = Overlay,
            Series = Series.Select(s => new IndicatorSeriesStyle
            {
                SubName = s.SubName, PriceColor = s.PriceColor, LineColor = s.LineColor,
                LineStyle = s.LineStyle, DashStyle = s.DashStyle, Width = s.Width
            }).ToList(),
            IndciatorObject = IndciatorObject == null ? null : (Variable)Activator.CreateInstance(IndciatorObject.GetType()),
        };
    }

    public static class TASDKHelper
    {
        private static List<IndicatorItem> _indicators;

        /// <summary>The built-in indicators.</summary>
        public static List<IndicatorItem> Indicators => _indicators ?? (_indicators = CreateCatalog());

        /// <summary>The parameters of an indicator, in order; none for null.</summary>
        public static List<IndicatorParameter> GetIndicatorParameters(VariableIndicator indicator)
        {
            var result = new List<IndicatorParameter>();
            if (indicator == null)
                return result;
            foreach (var p in indicator.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .Select(p => new { Property = p, Input = p.GetCustomAttribute<IndicatorInputAttribute>() })
                         .Where(x => x.Input != null)
                         .OrderBy(x => x.Input.Order))
            {
                var value = p.Property.GetValue(indicator, null);
                result.Add(new IndicatorParameter
                {
                    Name = p.Input.Name,
                    Type = p.Input.Type,
                    PropertyName = p.Property.Name,
                    DefaultSource = p.Input.DefaultSource,
                    DefaultValue = value is Variable ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                });
            }
            return result;
        }

        private static IndicatorItem Item<T>(CategoryType category, bool overlay, params string[] series) where T : VariableIndicator, new()
        {
            var indicator = new T();
            var colors = new[] { Color.Blue, Color.Red, Color.Green };
            if (series.Length == 0)
                series = new[] { "" };
            return new IndicatorItem
            {
                Name = indicator.Name,
                Category = category,
                Overlay = overlay,
                IndciatorObject = indicator,
                Series = series.Select((s, i) => new IndicatorSeriesStyle { SubName = s, PriceColor = colors[i % colors.Length] }).ToList(),
            };
        }

        private static List<IndicatorItem> CreateCatalog() => new List<IndicatorItem>
        {
            Item<SimpleMovingAverage>(CategoryType.MovingAverage, true),
            Item<ExponentialMovingAverage>(CategoryType.MovingAverage, true),
            Item<WeightedMovingAverage>(CategoryType.MovingAverage, true),
            Item<TriangularMovingAverage>(CategoryType.MovingAverage, true),
            Item<VolumeWeightedMovingAverage>(CategoryType.MovingAverage, true),
            Item<RelativeStrengthIndex>(CategoryType.Oscillator, false),
            Item<MACD>(CategoryType.Oscillator, false, "MACD", "Signal", "Histogram"),
            Item<StochasticOscillator>(CategoryType.Oscillator, false, "%K", "%D"),
            Item<Momentum>(CategoryType.Momentum, false),
            Item<RateOfChange>(CategoryType.Momentum, false),
            Item<BollingerBands>(CategoryType.Volatility, true, "Top", "Median", "Bottom"),
            Item<AverageTrueRange>(CategoryType.Volatility, false),
            Item<OnBalanceVolume>(CategoryType.Volume, false),
            Item<ADI>(CategoryType.Volume, false),
        };
    }
}
