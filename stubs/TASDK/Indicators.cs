// Stand-in for TASDK (the technical-analysis SDK used by the chart indicators): the indicators.
// Small working replacement, written from the callers in 005_M4. Each indicator computes its
// values from its source variables with the usual formulas; values before an indicator has
// enough records (its warm-up) are 0, which the chart code hides.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TASDK
{
    /// <summary>An indicator: a variable calculated from source variables, with parameters and
    /// one or more output series (GetSeries).</summary>
    public abstract class VariableIndicator : Variable
    {
        protected VariableIndicator(string name, params string[] outputs)
        {
            Name = name;
            foreach (var output in outputs)
                ResultsList.Add(new Variable { Name = output });
        }

        /// <summary>Clears the values calculated so far.</summary>
        public virtual void InitIndicator()
        {
            Field.Clear();
            foreach (var result in ResultsList)
                result.Field.Clear();
        }

        /// <summary>The output series: the indicator itself, or its results when it has several.</summary>
        public List<Variable> GetSeries() => ResultsList.Count > 0 ? new List<Variable>(ResultsList) : new List<Variable> { this };

        protected override void CalculataResult(int startRecord, int size)
        {
            var outputs = Compute(Math.Max(0, size));
            Store(this, outputs[0]);
            for (int k = 0; k < ResultsList.Count && k < outputs.Length; k++)
                Store(ResultsList[k], outputs[k]);
            Value = outputs[0].Length > 0 ? outputs[0][outputs[0].Length - 1] : 0;
        }

        /// <summary>The values of each output for the first size records.</summary>
        protected abstract double[][] Compute(int size);

        protected double[] Input(Variable source, int size, string name)
        {
            if (source == null)
                throw new InvalidOperationException(Name + ": the source '" + name + "' is not set.");
            return source.Values(size);
        }

        private static void Store(Variable target, double[] values)
        {
            target.Field.Clear();
            target.Field.AddRange(values);
        }
    }

    /// <summary>An indicator over an SVA study line (SetSVAVariable).</summary>
    public abstract class VariableSVAIndicator : VariableIndicator
    {
        protected VariableSVAIndicator(string name, params string[] outputs) : base(name, outputs) { }

        public void SetSVAVariable(VariableSVA variable)
        {
            SetSource(variable);
        }
    }

    /// <summary>The moving-average kinds, numbered as the MA type lists store them: from 1, in the
    /// lists' order (by name).</summary>
    internal enum MovingAverageType
    {
        Exponential = 1,
        Simple = 2,
        Triangular = 3,
        Weighted = 4,
    }

    /// <summary>The formulas. Arrays hold one value per record; "first" is the first record
    /// with a valid input, and results before their warm-up are 0.</summary>
    internal static class TA
    {
        public static double[] Sma(double[] x, int n, int first = 0)
        {
            var r = new double[x.Length];
            if (n < 1) n = 1;
            double sum = 0;
            for (int i = first; i < x.Length; i++)
            {
                sum += x[i];
                if (i - n >= first) sum -= x[i - n];
                if (i - first >= n - 1) r[i] = sum / n;
            }
            return r;
        }

        public static double[] Ema(double[] x, int n, int first = 0)
        {
            var r = new double[x.Length];
            if (n < 1) n = 1;
            double k = 2.0 / (n + 1);
            int seed = first + n - 1;
            if (seed >= x.Length) return r;
            double sum = 0;
            for (int i = first; i <= seed; i++) sum += x[i];
            r[seed] = sum / n;
            for (int i = seed + 1; i < x.Length; i++)
                r[i] = r[i - 1] + k * (x[i] - r[i - 1]);
            return r;
        }

        public static double[] Wma(double[] x, int n, int first = 0)
        {
            var r = new double[x.Length];
            if (n < 1) n = 1;
            double weights = n * (n + 1) / 2.0;
            for (int i = first + n - 1; i < x.Length; i++)
            {
                double sum = 0;
                for (int j = 0; j < n; j++) sum += x[i - j] * (n - j);
                r[i] = sum / weights;
            }
            return r;
        }

        /// <summary>An SMA of an SMA: of (n+1)/2 twice for odd n, of n/2 then n/2+1 for even n.</summary>
        public static double[] Trima(double[] x, int n, int first = 0)
        {
            if (n < 1) n = 1;
            int n1 = n % 2 == 1 ? (n + 1) / 2 : n / 2;
            int n2 = n % 2 == 1 ? (n + 1) / 2 : n / 2 + 1;
            var inner = Sma(x, n1, first);
            return Sma(inner, n2, first + n1 - 1);
        }

        public static double[] Ma(double[] x, int n, int maType, int first = 0)
        {
            switch ((MovingAverageType)maType)
            {
                case MovingAverageType.Exponential: return Ema(x, n, first);
                case MovingAverageType.Triangular: return Trima(x, n, first);
                case MovingAverageType.Weighted: return Wma(x, n, first);
                default: return Sma(x, n, first);
            }
        }

        /// <summary>The number of records before a moving average of this kind has values.</summary>
        public static int MaWarmUp(int n, int maType)
        {
            if (n < 1) n = 1;
            if ((MovingAverageType)maType == MovingAverageType.Triangular)
            {
                int n1 = n % 2 == 1 ? (n + 1) / 2 : n / 2;
                int n2 = n % 2 == 1 ? (n + 1) / 2 : n / 2 + 1;
                return n1 + n2 - 2;
            }
            return n - 1;
        }

        /// <summary>Wilder's smoothing: the first value is the average of the first n inputs.</summary>
        public static double[] Wilder(double[] x, int n, int first)
        {
            var r = new double[x.Length];
            if (n < 1) n = 1;
            int seed = first + n - 1;
            if (seed >= x.Length) return r;
            double sum = 0;
            for (int i = first; i <= seed; i++) sum += x[i];
            r[seed] = sum / n;
            for (int i = seed + 1; i < x.Length; i++)
                r[i] = (r[i - 1] * (n - 1) + x[i]) / n;
            return r;
        }

        public static double StdDev(double[] x, int end, int n, double mean)
        {
            double sum = 0;
            for (int j = end - n + 1; j <= end; j++) sum += (x[j] - mean) * (x[j] - mean);
            return Math.Sqrt(sum / n);
        }
    }

    /// <summary>An indicator of one source and a number of periods.</summary>
    public abstract class PeriodIndicator : VariableIndicator
    {
        protected PeriodIndicator(string name, int periods) : base(name) { Periods = periods; }

        [IndicatorInput(0, "Source", ParameterType.Source)]
        public Variable Source { get; set; }

        [IndicatorInput(1, "Periods", ParameterType.Int)]
        public int Periods { get; set; }

        protected override double[][] Compute(int size) => new[] { Compute(Input(Source, size, "Source")) };

        protected abstract double[] Compute(double[] source);
    }

    public class SimpleMovingAverage : PeriodIndicator
    {
        public SimpleMovingAverage() : base("Simple MA", 14) { }
        protected override double[] Compute(double[] source) => TA.Sma(source, Periods);
    }

    public class ExponentialMovingAverage : PeriodIndicator
    {
        public ExponentialMovingAverage() : base("Exponential MA", 14) { }
        protected override double[] Compute(double[] source) => TA.Ema(source, Periods);
    }

    public class WeightedMovingAverage : PeriodIndicator
    {
        public WeightedMovingAverage() : base("Weighted MA", 14) { }
        protected override double[] Compute(double[] source) => TA.Wma(source, Periods);
    }

    public class TriangularMovingAverage : PeriodIndicator
    {
        public TriangularMovingAverage() : base("Triangular MA", 14) { }
        protected override double[] Compute(double[] source) => TA.Trima(source, Periods);
    }

    /// <summary>Relative Strength Index: 100 - 100 / (1 + average gain / average loss), Wilder-smoothed.</summary>
    public class RelativeStrengthIndex : PeriodIndicator
    {
        public RelativeStrengthIndex() : base("Relative Strength Index", 14) { }

        protected override double[] Compute(double[] x)
        {
            var gains = new double[x.Length];
            var losses = new double[x.Length];
            for (int i = 1; i < x.Length; i++)
            {
                double d = x[i] - x[i - 1];
                gains[i] = d > 0 ? d : 0;
                losses[i] = d < 0 ? -d : 0;
            }
            var avgGain = TA.Wilder(gains, Periods, 1);
            var avgLoss = TA.Wilder(losses, Periods, 1);
            var r = new double[x.Length];
            for (int i = Math.Max(1, Periods); i < x.Length; i++)
                r[i] = avgLoss[i] == 0 ? (avgGain[i] == 0 ? 50 : 100) : 100 - 100 / (1 + avgGain[i] / avgLoss[i]);
            return r;
        }
    }

    /// <summary>Momentum: the source less its value Periods records back.</summary>
    public class Momentum : PeriodIndicator
    {
        public Momentum() : base("Momentum", 10) { }

        protected override double[] Compute(double[] x)
        {
            var r = new double[x.Length];
            for (int i = Periods; i < x.Length; i++) r[i] = x[i] - x[i - Periods];
            return r;
        }
    }

    /// <summary>Rate of change in percent against the value Periods records back.</summary>
    public class RateOfChange : PeriodIndicator
    {
        public RateOfChange() : base("Rate of Change", 10) { }

        protected override double[] Compute(double[] x)
        {
            var r = new double[x.Length];
            for (int i = Periods; i < x.Length; i++)
                r[i] = x[i - Periods] == 0 ? 0 : 100 * (x[i] / x[i - Periods] - 1);
            return r;
        }
    }

    /// <summary>Volume-weighted moving average: sum(source * volume) / sum(volume) over Periods.</summary>
    public class VolumeWeightedMovingAverage : VariableIndicator
    {
        public VolumeWeightedMovingAverage() : base("Volume Weighted MA") { Periods = 14; }

        [IndicatorInput(0, "Source", ParameterType.Source)]
        public Variable Source { get; set; }

        [IndicatorInput(1, "Volume", ParameterType.Source, DefaultSource = "volume")]
        public Variable Volume { get; set; }

        [IndicatorInput(2, "Periods", ParameterType.Int)]
        public int Periods { get; set; }

        protected override double[][] Compute(int size)
        {
            var x = Input(Source, size, "Source");
            var v = Input(Volume, size, "Volume");
            var r = new double[size];
            int n = Math.Max(1, Periods);
            for (int i = n - 1; i < size; i++)
            {
                double pv = 0, vol = 0;
                for (int j = i - n + 1; j <= i; j++) { pv += x[j] * v[j]; vol += v[j]; }
                r[i] = vol == 0 ? 0 : pv / vol;
            }
            return new[] { r };
        }
    }

    /// <summary>MACD: EMA(short) - EMA(long); Signal: EMA of MACD; Histogram: MACD - Signal.</summary>
    public class MACD : VariableIndicator
    {
        public MACD() : base("MACD", "MACD", "Signal", "Histogram") { ShortCycle = 12; LongCycle = 26; SignalPeriods = 9; }

        [IndicatorInput(0, "Source", ParameterType.Source)]
        public Variable Source { get; set; }

        [IndicatorInput(1, "Short Cycle", ParameterType.Int)]
        public int ShortCycle { get; set; }

        [IndicatorInput(2, "Long Cycle", ParameterType.Int)]
        public int LongCycle { get; set; }

        [IndicatorInput(3, "Signal Periods", ParameterType.Int)]
        public int SignalPeriods { get; set; }

        protected override double[][] Compute(int size)
        {
            var x = Input(Source, size, "Source");
            var fast = TA.Ema(x, ShortCycle);
            var slow = TA.Ema(x, LongCycle);
            int first = Math.Max(ShortCycle, LongCycle) - 1;
            var macd = new double[size];
            for (int i = Math.Max(0, first); i < size; i++) macd[i] = fast[i] - slow[i];
            var signal = TA.Ema(macd, SignalPeriods, Math.Max(0, first));
            var histogram = new double[size];
            for (int i = Math.Max(0, first + SignalPeriods - 1); i < size; i++) histogram[i] = macd[i] - signal[i];
            return new[] { macd, signal, histogram };
        }
    }

    /// <summary>Stochastic oscillator: %K = 100 (close - lowest low) / (highest high - lowest low)
    /// over KPeriods, smoothed over KSlowing; %D = moving average of %K over DPeriods.</summary>
    public class StochasticOscillator : VariableIndicator
    {
        public StochasticOscillator() : base("Stochastic Oscillator", "%K", "%D") { KPeriods = 14; KSlowing = 3; DPeriods = 3; MaType = (int)MovingAverageType.Simple; }

        [IndicatorInput(0, "High", ParameterType.Source, DefaultSource = "high")]
        public Variable High { get; set; }

        [IndicatorInput(1, "Low", ParameterType.Source, DefaultSource = "low")]
        public Variable Low { get; set; }

        [IndicatorInput(2, "Close", ParameterType.Source, DefaultSource = "close")]
        public Variable Close { get; set; }

        [IndicatorInput(3, "%K Periods", ParameterType.Int)]
        public int KPeriods { get; set; }

        [IndicatorInput(4, "%K Slowing", ParameterType.Int)]
        public int KSlowing { get; set; }

        [IndicatorInput(5, "%D Periods", ParameterType.Int)]
        public int DPeriods { get; set; }

        [IndicatorInput(6, "MA Type", ParameterType.MaType)]
        public int MaType { get; set; }

        protected override double[][] Compute(int size)
        {
            var h = Input(High, size, "High");
            var l = Input(Low, size, "Low");
            var c = Input(Close, size, "Close");
            int n = Math.Max(1, KPeriods);
            var raw = new double[size];
            for (int i = n - 1; i < size; i++)
            {
                double hh = double.MinValue, ll = double.MaxValue;
                for (int j = i - n + 1; j <= i; j++) { hh = Math.Max(hh, h[j]); ll = Math.Min(ll, l[j]); }
                raw[i] = hh == ll ? 0 : 100 * (c[i] - ll) / (hh - ll);
            }
            var k = TA.Ma(raw, KSlowing, MaType, n - 1);
            var d = TA.Ma(k, DPeriods, MaType, n - 1 + TA.MaWarmUp(KSlowing, MaType));
            return new[] { k, d };
        }
    }

    /// <summary>Bollinger bands: a moving average (Median) and StandardDeviations population
    /// standard deviations above (Top) and below (Bottom) it, over Periods.</summary>
    public class BollingerBands : VariableIndicator
    {
        public BollingerBands() : base("Bollinger Bands", "Top", "Median", "Bottom") { Periods = 20; StandardDeviations = 2; MaType = (int)MovingAverageType.Simple; }

        [IndicatorInput(0, "Source", ParameterType.Source)]
        public Variable Source { get; set; }

        [IndicatorInput(1, "Periods", ParameterType.Int)]
        public int Periods { get; set; }

        [IndicatorInput(2, "Standard Deviations", ParameterType.Double)]
        public double StandardDeviations { get; set; }

        [IndicatorInput(3, "MA Type", ParameterType.MaType)]
        public int MaType { get; set; }

        protected override double[][] Compute(int size)
        {
            var x = Input(Source, size, "Source");
            int n = Math.Max(1, Periods);
            var median = TA.Ma(x, n, MaType);
            var top = new double[size];
            var bottom = new double[size];
            for (int i = TA.MaWarmUp(n, MaType); i < size; i++)
            {
                double mean = 0;
                for (int j = i - n + 1; j <= i; j++) mean += x[j];
                double sd = TA.StdDev(x, i, n, mean / n);
                top[i] = median[i] + StandardDeviations * sd;
                bottom[i] = median[i] - StandardDeviations * sd;
            }
            return new[] { top, median, bottom };
        }
    }

    /// <summary>Average true range: Wilder's average over Periods of max(high - low,
    /// |high - previous close|, |low - previous close|).</summary>
    public class AverageTrueRange : VariableIndicator
    {
        public AverageTrueRange() : base("Average True Range") { Periods = 14; }

        [IndicatorInput(0, "High", ParameterType.Source, DefaultSource = "high")]
        public Variable High { get; set; }

        [IndicatorInput(1, "Low", ParameterType.Source, DefaultSource = "low")]
        public Variable Low { get; set; }

        [IndicatorInput(2, "Close", ParameterType.Source, DefaultSource = "close")]
        public Variable Close { get; set; }

        [IndicatorInput(3, "Periods", ParameterType.Int)]
        public int Periods { get; set; }

        protected override double[][] Compute(int size)
        {
            var h = Input(High, size, "High");
            var l = Input(Low, size, "Low");
            var c = Input(Close, size, "Close");
            var tr = new double[size];
            for (int i = 0; i < size; i++)
                tr[i] = i == 0 ? h[i] - l[i] : Math.Max(h[i] - l[i], Math.Max(Math.Abs(h[i] - c[i - 1]), Math.Abs(l[i] - c[i - 1])));
            return new[] { TA.Wilder(tr, Periods, 0) };
        }
    }

    /// <summary>On-balance volume: volume added on an up close, subtracted on a down close.</summary>
    public class OnBalanceVolume : VariableIndicator
    {
        public OnBalanceVolume() : base("On Balance Volume") { }

        [IndicatorInput(0, "Close", ParameterType.Source, DefaultSource = "close")]
        public Variable Close { get; set; }

        [IndicatorInput(1, "Volume", ParameterType.Source, DefaultSource = "volume")]
        public Variable Volume { get; set; }

        protected override double[][] Compute(int size)
        {
            var c = Input(Close, size, "Close");
            var v = Input(Volume, size, "Volume");
            var r = new double[size];
            for (int i = 1; i < size; i++)
                r[i] = r[i - 1] + (c[i] > c[i - 1] ? v[i] : c[i] < c[i - 1] ? -v[i] : 0);
            return new[] { r };
        }
    }

    /// <summary>Accumulation/distribution: the running sum of
    /// ((close - low) - (high - close)) / (high - low) * volume.</summary>
    public class ADI : VariableIndicator
    {
        public ADI() : base("Accumulation Distribution") { }

        [IndicatorInput(0, "High", ParameterType.Source, DefaultSource = "high")]
        public Variable High { get; set; }

        [IndicatorInput(1, "Low", ParameterType.Source, DefaultSource = "low")]
        public Variable Low { get; set; }

        [IndicatorInput(2, "Close", ParameterType.Source, DefaultSource = "close")]
        public Variable Close { get; set; }

        [IndicatorInput(3, "Volume", ParameterType.Source, DefaultSource = "volume")]
        public Variable Volume { get; set; }

        protected override double[][] Compute(int size)
        {
            var h = Input(High, size, "High");
            var l = Input(Low, size, "Low");
            var c = Input(Close, size, "Close");
            var v = Input(Volume, size, "Volume");
            var r = new double[size];
            double ad = 0;
            for (int i = 0; i < size; i++)
            {
                double range = h[i] - l[i];
                ad += range == 0 ? 0 : ((c[i] - l[i]) - (h[i] - c[i])) / range * v[i];
                r[i] = ad;
            }
            return new[] { r };
        }
    }

    /// <summary>Correlation of two series: each is smoothed by its moving average (MaType1,
    /// MaType2) over Period, the second taken OffsetSource2 records back, and the Pearson
    /// correlation of the two over Period is the value.</summary>
    public class CorrelationNew : VariableIndicator
    {
        public CorrelationNew() : base("Correlation") { Period = 20; MaType1 = MaType2 = (int)MovingAverageType.Simple; }

        public Variable Source1 { get; set; }
        public Variable Source2 { get; set; }
        public int MaType1 { get; set; }
        public int MaType2 { get; set; }
        public int OffsetSource2 { get; set; }
        public int Period { get; set; }

        protected override double[][] Compute(int size)
        {
            var a = Input(Source1, size, "Source1");
            var b = Input(Source2, size, "Source2");
            int n = Math.Max(2, Period);
            var sa = TA.Ma(a, n, MaType1);
            var sb = TA.Ma(b, n, MaType2);
            int offset = Math.Max(0, OffsetSource2);
            int first = Math.Max(TA.MaWarmUp(n, MaType1), TA.MaWarmUp(n, MaType2) + offset) + n - 1;
            var r = new double[size];
            for (int i = first; i < size; i++)
            {
                double ma = 0, mb = 0;
                for (int j = i - n + 1; j <= i; j++) { ma += sa[j]; mb += sb[j - offset]; }
                ma /= n; mb /= n;
                double cov = 0, va = 0, vb = 0;
                for (int j = i - n + 1; j <= i; j++)
                {
                    double da = sa[j] - ma, db = sb[j - offset] - mb;
                    cov += da * db; va += da * da; vb += db * db;
                }
                r[i] = va == 0 || vb == 0 ? 0 : cov / Math.Sqrt(va * vb);
            }
            return new[] { r };
        }
    }
}
