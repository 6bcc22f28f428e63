// Stand-in for the time series service of the Thomson Reuters Eikon desktop data access SDK
// (ThomsonReuters.Desktop.SDK.DataAccess.TimeSeries) that 005's EikonDataFeed requests history
// with. A sent request is answered, on the SDK's callback thread, with one last chunk: the RIC's bars
// from the local bar files in the From..To range (local times), the newest NumberOfPoints of them,
// newest first, as bar records (and as tick records at the close, the volume as count), timestamps
// in UTC; the interval is not applied. An unknown RIC gets a last chunk without records.
using System;
using System.Collections.Generic;
using System.Linq;
using LocalBarFiles;
using ThomsonReuters.Desktop.SDK.DataAccess.Common;

namespace ThomsonReuters.Desktop.SDK.DataAccess.TimeSeries
{
    public class Interval
    {
        /// <summary>A custom interval: length units of type (not applied by the stand-in).</summary>
        public Interval(IntervalType type, int length)
        {
        }
    }

    public class TickRecord
    {
        public DateTime? Timestamp { get; internal set; }
        public double? Value { get; internal set; }
        public int? Count { get; internal set; }
    }

    public class BarRecord
    {
        public DateTime? Timestamp { get; internal set; }
        public double? Open { get; internal set; }
        public double? High { get; internal set; }
        public double? Low { get; internal set; }
        public double? Close { get; internal set; }
        public int? Count { get; internal set; }
    }

    public class DataRecords
    {
        private readonly List<LocalBarFiles.Bar> _bars;

        internal DataRecords(List<LocalBarFiles.Bar> bars) { _bars = bars; }

        public IEnumerable<TickRecord> ToTickRecords() =>
            _bars.Select(b => new TickRecord { Timestamp = Utc(b.Date), Value = b.Close, Count = Count(b) });

        public IEnumerable<BarRecord> ToBarRecords() =>
            _bars.Select(b => new BarRecord { Timestamp = Utc(b.Date), Open = b.Open, High = b.High, Low = b.Low, Close = b.Close, Count = Count(b) });

        private static DateTime Utc(DateTime local) => DateTime.SpecifyKind(local, DateTimeKind.Local).ToUniversalTime();
        private static int Count(LocalBarFiles.Bar b) => (int)Math.Min(b.Volume, int.MaxValue);
    }

    public class DataChunk
    {
        internal DataChunk(DataRecords records, bool isLast)
        {
            Records = records;
            IsLast = isLast;
        }

        public DataRecords Records { get; }
        public bool IsLast { get; }
    }

    public class TimeSeriesService
    {
        public TimeSeriesDataRequestSetup SetupDataRequest(string ric) => new TimeSeriesDataRequestSetup(ric);
    }

    public class TimeSeriesDataRequestSetup
    {
        private readonly string _ric;
        private Action<DataChunk> _onReceived;
        private int _points;
        private DateTime? _from;
        private DateTime? _to;

        internal TimeSeriesDataRequestSetup(string ric) { _ric = ric; }

        public TimeSeriesDataRequestSetup WithAllFields() => this;
        public TimeSeriesDataRequestSetup WithInterval(CommonInterval interval) => this;
        public TimeSeriesDataRequestSetup WithInterval(Interval interval) => this;
        public TimeSeriesDataRequestSetup WithNumberOfPoints(int points) { _points = points; return this; }
        public TimeSeriesDataRequestSetup From(DateTime? from) { _from = from; return this; }
        public TimeSeriesDataRequestSetup To(DateTime? to) { _to = to; return this; }
        public TimeSeriesDataRequestSetup OnDataReceived(Action<DataChunk> onReceived) { _onReceived = onReceived; return this; }

        public TimeSeriesDataRequest CreateAndSend()
        {
            var bars = (BarStore.Read(_ric) ?? new List<LocalBarFiles.Bar>()).AsEnumerable();
            if (_from.HasValue) bars = bars.Where(b => b.Date >= _from.Value);
            if (_to.HasValue) bars = bars.Where(b => b.Date <= _to.Value);
            var list = bars.ToList();
            if (_points > 0) list = list.Skip(Math.Max(0, list.Count - _points)).ToList();
            list.Reverse();
            var onReceived = _onReceived;
            var request = new TimeSeriesDataRequest();
            DataServices.Events.Post(() => onReceived?.Invoke(new DataChunk(new DataRecords(list), true)));
            return request;
        }
    }

    public class TimeSeriesDataRequest
    {
    }
}
