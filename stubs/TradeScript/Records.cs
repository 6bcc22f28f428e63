// Stand-in for Modulus TradeScript (the trading-script engine): the bar records that alerts,
// back tests and script outputs are given.
// Plain stand-in, written from the callers in 005_M4: the records are kept as given.
using System;
using System.Collections.Generic;

namespace Modulus.TradeScript
{
    /// <summary>Something that takes bar records.</summary>
    public interface IDataAppendAble
    {
        int RecordCount { get; }
        void AppendRecord(DateTime date, double open, double high, double low, double close, long volume);
        void EditRecord(DateTime date, double open, double high, double low, double close, long volume);
        bool GetRecordByIndex(int index, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref long volume);
        void ClearRecords();
    }

    /// <summary>The records of a script object, in the order appended.</summary>
    public abstract class RecordSet : IDataAppendAble
    {
        protected internal struct Record
        {
            public DateTime Date;
            public double Open, High, Low, Close;
            public long Volume;
        }

        protected readonly List<Record> Records = new List<Record>();

        public string License { get; set; }

        /// <summary>Help on the last script error: empty, as scripts have no errors here.</summary>
        public string ScriptHelp { get; protected set; } = "";

        public int RecordCount => Records.Count;

        public void AppendRecord(DateTime date, double open, double high, double low, double close, long volume)
        {
            Records.Add(new Record { Date = date, Open = open, High = high, Low = low, Close = close, Volume = volume });
            OnNewestRecord();
        }

        /// <summary>Replaces the newest record (appends when there is none).</summary>
        public void EditRecord(DateTime date, double open, double high, double low, double close, long volume)
        {
            var record = new Record { Date = date, Open = open, High = high, Low = low, Close = close, Volume = volume };
            if (Records.Count == 0)
                Records.Add(record);
            else
                Records[Records.Count - 1] = record;
            OnNewestRecord();
        }

        /// <summary>After a record is appended or the newest one edited.</summary>
        protected virtual void OnNewestRecord() { }

        /// <summary>Reads record number index, counted from 1 (RecordCount is the newest); an index
        /// outside 1..RecordCount leaves the values as they are and returns false.</summary>
        public bool GetRecordByIndex(int index, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref long volume)
        {
            if (index < 1 || index > Records.Count)
                return false;
            var r = Records[index - 1];
            date = r.Date;
            open = r.Open;
            high = r.High;
            low = r.Low;
            close = r.Close;
            volume = r.Volume;
            return true;
        }

        public void ClearRecords() => Records.Clear();
    }
}
