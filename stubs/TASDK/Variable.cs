// Stand-in for TASDK (the technical-analysis SDK used by the chart indicators): data records,
// variables (value series) and the price-field variables built from records.
// Small working replacement, written from the callers in 005_M4: a Variable holds one value per
// record, in record order; indicators compute theirs from their source variables.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TASDK
{
    /// <summary>One bar of price data.</summary>
    public class DataRecord
    {
        public DateTime DateTime { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public long Volume { get; set; }
    }

    /// <summary>The values of a variable, one per record.</summary>
    public class VariableField
    {
        public List<double> Field { get; } = new List<double>();
        public int Count => Field.Count;

        public double this[int index]
        {
            get => Field[index];
            set => Field[index] = value;
        }

        public void AddRange(IEnumerable<double> values) => Field.AddRange(values);
        public void Clear() => Field.Clear();
    }

    /// <summary>A named series of values, one per record.</summary>
    public class Variable
    {
        public string Name { get; set; }
        public VariableField Field { get; } = new VariableField();

        /// <summary>The last value calculated.</summary>
        public double Value { get; protected set; }

        /// <summary>The variables this one is calculated from.</summary>
        public List<Variable> SourceList { get; } = new List<Variable>();

        /// <summary>The output series of an indicator with more than one.</summary>
        public List<Variable> ResultsList { get; } = new List<Variable>();

        public virtual void SetSource(Variable source)
        {
            if (source != null && !SourceList.Contains(source))
                SourceList.Add(source);
        }

        /// <summary>Marks the values for recalculation; Calculate always recalculates, so there is
        /// nothing to keep.</summary>
        public void SetNeedRecalculate() { }

        /// <summary>Brings the values up to recordCount records, recalculating from startRecord.</summary>
        public void Calculate(int startRecord, int recordCount)
        {
            if (startRecord < 0)
                startRecord = 0;
            CalculataResult(startRecord, recordCount);
        }

        /// <summary>A plain variable already holds its values; Value becomes the last of the
        /// first size ones.</summary>
        protected virtual void CalculataResult(int startRecord, int size)
        {
            int last = Math.Min(size, Field.Count) - 1;
            Value = last >= 0 ? Field[last] : 0;
        }

        /// <summary>The first count values, padded with 0 where the variable has fewer.</summary>
        internal double[] Values(int count)
        {
            var result = new double[count];
            for (int i = 0; i < count && i < Field.Count; i++)
                result[i] = Field[i];
            return result;
        }
    }

    /// <summary>A variable taken from one field of a list of records.</summary>
    public abstract class VariableRecordField : Variable
    {
        protected VariableRecordField(string name, List<DataRecord> records, Func<DataRecord, double> field)
        {
            Name = name;
            if (records != null)
                Field.AddRange(records.Select(field));
        }
    }

    public class VariableOpen : VariableRecordField
    {
        public VariableOpen(List<DataRecord> records) : base("Open", records, r => r.Open) { }
    }

    public class VariableHigh : VariableRecordField
    {
        public VariableHigh(List<DataRecord> records) : base("High", records, r => r.High) { }
    }

    public class VariableLow : VariableRecordField
    {
        public VariableLow(List<DataRecord> records) : base("Low", records, r => r.Low) { }
    }

    public class VariableClose : VariableRecordField
    {
        public VariableClose(List<DataRecord> records) : base("Close", records, r => r.Close) { }
    }

    public class VariableVolume : VariableRecordField
    {
        public VariableVolume(List<DataRecord> records) : base("Volume", records, r => r.Volume) { }
    }

    /// <summary>The record dates, as DateTime ticks.</summary>
    public class VariableDate : VariableRecordField
    {
        public VariableDate(List<DataRecord> records) : base("Date", records, r => r.DateTime.Ticks) { }
    }

    /// <summary>The dated values of an SVA study line, to be laid on the dates of the bars.</summary>
    public class VariableSVA : Variable
    {
        public VariableSVA() { Name = "SVA"; }

        public VariableDate BarsDate { get; set; }
        public List<DateTime> SVADate { get; set; }
        public List<double> SVAValue { get; set; }
    }
}
