// Stand-in for Modulus TradeScript (the trading-script engine): alerts, back tests, the script
// validator and script outputs.
// Plain stand-in, written from the callers in 005_M4: there is no script engine here. Every
// script is accepted as free of errors; a back test makes no trades and a script output holds the
// bars' own fields. Only a script that is plain arithmetic of numbers and bar fields (a study such
// as "(HIGH + LOW) / 2"), with comparisons (> < >= <= = <>) and AND/OR, is worked out: a script
// output gets its RESULT, and an alert fires on each newest record for which it holds; any other
// script's alert never fires.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TASDK;

namespace Modulus.TradeScript
{
    public class ScriptErrorEventArgs : EventArgs
    {
        public string AlertName { get; }
        public string Symbol { get; }
        public string Description { get; }
    }

    public class AlertEventArgs : EventArgs
    {
        public AlertEventArgs(string alertName, string symbol)
        {
            AlertName = alertName;
            Symbol = symbol;
        }
        public string AlertName { get; }
        public string Symbol { get; }
    }

    /// <summary>Checks scripts: with no engine, every script passes.</summary>
    public class Validator
    {
        public string License { get; set; }

        /// <summary>Help on the last error; empty, as no script has errors.</summary>
        public string ScriptHelp { get; private set; } = "";

        /// <summary>The errors in the script: none.</summary>
        public string Validate(string script)
        {
            ScriptHelp = "";
            return "";
        }
    }

    /// <summary>Runs a script over its records and signals when it is true for the newest one
    /// appended or edited (scripts of arithmetic and comparisons only; others never signal).</summary>
    public class Alert : RecordSet
    {
        public string AlertName { get; set; }
        public string Symbol { get; set; }
        public string AlertScript { get; set; }

        public event EventHandler<AlertEventArgs> OnAlert;
        public event EventHandler<ScriptErrorEventArgs> OnScriptError;

        protected override void OnNewestRecord()
        {
            var script = ScriptOutput.Arithmetic(AlertScript);
            if (script != null && script(Records[Records.Count - 1]) != 0)
                OnAlert?.Invoke(this, new AlertEventArgs(AlertName, Symbol));
        }
    }

    /// <summary>Back-tests buy/sell scripts over its records: with no engine there are no trades
    /// and the report is empty.</summary>
    public class Backtest : RecordSet
    {
        public event EventHandler<ScriptErrorEventArgs> OnScriptError;

        public string RunBacktest(string buyScript, string sellScript, string exitLongScript, string exitShortScript, double slippage) => "";
    }

    /// <summary>A named output series of a script.</summary>
    public class TaSdkField
    {
        public TaSdkField(string name, Variable variable)
        {
            Name = name;
            Variable = variable;
        }
        public string Name { get; }
        public Variable Variable { get; }
    }

    /// <summary>Evaluates a script over its records: the output holds the bars' fields (Date as
    /// ticks, Open, High, Low, Close, Volume), and RESULT for a script of arithmetic only.</summary>
    public class ScriptOutput : RecordSet
    {
        public bool IgnorePeriodLengthError { get; set; }

        public event EventHandler<ScriptErrorEventArgs> OnScriptError;

        private readonly Dictionary<string, KeyValuePair<List<DateTime>, List<double>>> _svaValues = new Dictionary<string, KeyValuePair<List<DateTime>, List<double>>>();

        /// <summary>The SVA studies the script reads: none, as no script is parsed here.</summary>
        public IEnumerable<string> GetSVA(string script) => Enumerable.Empty<string>();

        /// <summary>Gives the script the dated values of an SVA study.</summary>
        public void SetSVAValues(string name, List<DateTime> dates, List<double> values) =>
            _svaValues[name] = new KeyValuePair<List<DateTime>, List<double>>(dates, values);

        public IEnumerable<TaSdkField> GetScriptOutput(string script, ref string errorString)
        {
            errorString = "";
            var fields = new List<TaSdkField>
            {
                Field("Date", r => r.Date.Ticks),
                Field("Open", r => r.Open),
                Field("High", r => r.High),
                Field("Low", r => r.Low),
                Field("Close", r => r.Close),
                Field("Volume", r => r.Volume),
            };
            var result = Arithmetic(script);
            if (result != null)
                fields.Add(Field("RESULT", result));
            return fields;
        }

        /// <summary>The value of the script for a record when the script is + - * / and brackets
        /// over numbers and OPEN, HIGH, LOW, CLOSE, VOLUME, with comparisons and AND/OR (1 for
        /// true, 0 for false); null for any other script.</summary>
        internal static Func<Record, double> Arithmetic(string script)
        {
            var tokens = Regex.Matches(script ?? "", @"\d+(\.\d+)?|\w+|[<>]=|<>|\S").Cast<Match>().Select(m => m.Value.ToUpperInvariant()).ToList();
            int i = 0;
            string Next(params string[] ops) => i < tokens.Count && ops.Contains(tokens[i]) ? tokens[i++] : null;
            Func<Record, double> Binary(Func<Func<Record, double>> operand, params string[] ops)
            {
                var left = operand();
                for (string op; left != null && (op = Next(ops)) != null;)
                {
                    var l = left;
                    var right = operand();
                    if (right == null) return null;
                    left = Apply(op, l, right);
                }
                return left;
            }
            Func<Record, double> Or() => Binary(And, "OR");
            Func<Record, double> And() => Binary(Compare, "AND");
            Func<Record, double> Compare() => Binary(Sum, ">", "<", ">=", "<=", "=", "<>");
            Func<Record, double> Sum() => Binary(Product, "+", "-");
            Func<Record, double> Product() => Binary(Factor, "*", "/");
            Func<Record, double> Factor()
            {
                if (Next("(") != null) { var inner = Or(); return Next(")") != null ? inner : null; }
                if (Next("-") != null) { var f = Factor(); return f == null ? null : (Func<Record, double>)(r => -f(r)); }
                if (i >= tokens.Count) return null;
                var token = tokens[i++];
                if (double.TryParse(token, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number)) return r => number;
                switch (token)
                {
                    case "OPEN": return r => r.Open;
                    case "HIGH": return r => r.High;
                    case "LOW": return r => r.Low;
                    case "CLOSE": return r => r.Close;
                    case "VOLUME": return r => r.Volume;
                    default: return null;
                }
            }
            var value = Or();
            return i == tokens.Count ? value : null;
        }

        private static Func<Record, double> Apply(string op, Func<Record, double> l, Func<Record, double> r)
        {
            double Truth(bool b) => b ? 1 : 0;
            switch (op)
            {
                case "+": return x => l(x) + r(x);
                case "-": return x => l(x) - r(x);
                case "*": return x => l(x) * r(x);
                case "/": return x => l(x) / r(x);
                case ">": return x => Truth(l(x) > r(x));
                case "<": return x => Truth(l(x) < r(x));
                case ">=": return x => Truth(l(x) >= r(x));
                case "<=": return x => Truth(l(x) <= r(x));
                case "=": return x => Truth(l(x) == r(x));
                case "<>": return x => Truth(l(x) != r(x));
                case "AND": return x => Truth(l(x) != 0 && r(x) != 0);
                default: return x => Truth(l(x) != 0 || r(x) != 0);
            }
        }

        private TaSdkField Field(string name, Func<Record, double> value)
        {
            var variable = new Variable { Name = name };
            variable.Field.AddRange(Records.Select(value));
            return new TaSdkField(name, variable);
        }
    }

    /// <summary>One argument of a script function.</summary>
    public class FunctionArgument
    {
        public string Name { get; set; }
        public ParameterType ParameterType { get; set; }
    }

    public class FunctionParameters
    {
        public List<FunctionArgument> FunctionArguments { get; set; } = new List<FunctionArgument>();
        public List<string> DefaultValues { get; set; } = new List<string>();
    }

    /// <summary>A keyword of the script language.</summary>
    public class KeywordParameters
    {
        public string Name { get; set; }
        public CategoryType Category { get; set; }
        /// <summary>The arguments; null for operators.</summary>
        public FunctionParameters FunctionParameters { get; set; }
    }

    /// <summary>The script language's keywords: a function per built-in indicator, plus the
    /// logic and compare operators.</summary>
    public static class Script
    {
        private static List<KeywordParameters> _keywords;

        public static IEnumerable<KeywordParameters> Keywords => _keywords ?? (_keywords = CreateKeywords());

        /// <summary>The bars a script needs as it is worked out here: the current bar for a script
        /// of arithmetic over its fields; none for any other script, as it is not worked out.</summary>
        public static int GetMaxBars(string script) => ScriptOutput.Arithmetic(script) != null ? 1 : 0;

        private static List<KeywordParameters> CreateKeywords()
        {
            var result = new List<KeywordParameters>
            {
                new KeywordParameters { Name = "AND", Category = CategoryType.LogicOperation },
                new KeywordParameters { Name = "OR", Category = CategoryType.LogicOperation },
                new KeywordParameters { Name = "CROSSOVER", Category = CategoryType.Compare },
            };
            foreach (var item in TASDKHelper.Indicators)
            {
                var parameters = new FunctionParameters();
                foreach (var p in TASDKHelper.GetIndicatorParameters(item.IndciatorObject as VariableIndicator))
                {
                    parameters.FunctionArguments.Add(new FunctionArgument { Name = p.Name, ParameterType = p.Type });
                    parameters.DefaultValues.Add(p.Type == ParameterType.Source ? (p.DefaultSource ?? "close")
                        : p.Type == ParameterType.MaType ? "Simple" : p.DefaultValue);
                }
                result.Add(new KeywordParameters { Name = item.Name.Replace(" ", ""), Category = item.Category, FunctionParameters = parameters });
            }
            return result;
        }
    }

    /// <summary>The language's constants: the moving-average kinds (category Fields), in the
    /// order the MA type lists show them.</summary>
    public static class Primitives
    {
        public static readonly List<KeywordParameters> _Primitives = new List<KeywordParameters>
        {
            new KeywordParameters { Name = "EXPONENTIAL", Category = CategoryType.Fields },
            new KeywordParameters { Name = "SIMPLE", Category = CategoryType.Fields },
            new KeywordParameters { Name = "TRIANGULAR", Category = CategoryType.Fields },
            new KeywordParameters { Name = "WEIGHTED", Category = CategoryType.Fields },
        };
    }
}
