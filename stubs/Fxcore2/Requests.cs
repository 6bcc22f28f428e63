// Stand-in for the request side of fxcore2 (FXCM ForexConnect) that 005's FXCMDataFeed and
// FXCMHistoryRequest use: the request factory (offers refresh, market data snapshot, orders from
// value maps), requests with their IDs and child requests, value maps and timeframes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace fxcore2
{
    public class O2GTimeframe
    {
    }

    public class O2GTimeframeCollection
    {
        private static readonly string[] Known = { "t1", "m1", "m5", "m15", "m30", "H1", "H2", "H3", "H4", "H6", "H8", "D1", "W1", "M1" };

        /// <summary>Null for a name that is not a timeframe.</summary>
        public O2GTimeframe this[string id] => Known.Contains(id) ? new O2GTimeframe() : null;
    }

    public class O2GValueMap
    {
        internal readonly Dictionary<O2GRequestParamsEnum, object> Values = new Dictionary<O2GRequestParamsEnum, object>();
        internal readonly List<O2GValueMap> Children = new List<O2GValueMap>();

        public void setString(O2GRequestParamsEnum param, string value) => Values[param] = value;
        public void setInt(O2GRequestParamsEnum param, int value) => Values[param] = value;
        public void setDouble(O2GRequestParamsEnum param, double value) => Values[param] = value;
        public void appendChild(O2GValueMap child) => Children.Add(child);

        internal string String(O2GRequestParamsEnum param) => Values.TryGetValue(param, out var v) ? v as string : null;
        internal int Int(O2GRequestParamsEnum param) => Values.TryGetValue(param, out var v) && v is int i ? i : 0;

        /// <summary>The order maps (Command CreateOrder) under this one, depth first; itself if it is one.</summary>
        internal IEnumerable<O2GValueMap> Leaves()
        {
            if (Children.Count == 0) return new[] { this };
            return Children.SelectMany(c => c.Leaves());
        }
    }

    public class O2GRequest
    {
        private static int _lastId;
        private readonly List<O2GRequest> _children = new List<O2GRequest>();

        internal O2GRequest()
        {
            RequestID = "R" + Interlocked.Increment(ref _lastId);
        }

        public string RequestID { get; }
        public int ChildrenCount => _children.Count;
        public O2GRequest getChildRequest(int index) => _children[index];

        internal O2GTableType? RefreshTable;
        internal O2GValueMap Map;
        internal string Instrument;
        internal int MaxBars;
        internal DateTime From = DateTime.MinValue;
        internal DateTime To = DateTime.MaxValue;
        internal IReadOnlyList<O2GRequest> Children => _children;
        internal void AddChild(O2GRequest child) => _children.Add(child);
    }

    public class O2GRequestFactory
    {
        private string _lastError = "";

        public O2GTimeframeCollection Timeframes { get; } = new O2GTimeframeCollection();

        public string getLastError() => _lastError;

        public O2GValueMap createValueMap() => new O2GValueMap();

        public O2GRequest createRefreshTableRequest(O2GTableType type) => new O2GRequest { RefreshTable = type };

        public O2GRequest createMarketDataSnapshotRequestInstrument(string instrument, O2GTimeframe timeframe, int maxBars)
        {
            return new O2GRequest { Instrument = instrument, MaxBars = maxBars };
        }

        /// <summary>Sets the UTC range of a snapshot request.</summary>
        public void fillMarketDataSnapshotRequestTime(O2GRequest request, DateTime from, DateTime to, bool isIncludeWeekends)
        {
            request.From = from;
            request.To = to;
        }

        /// <summary>
        /// An order request: one order map, or a CreateOTO/CreateOCO map whose order maps (depth first)
        /// become the child requests. Null, with getLastError, for a map without an order.
        /// </summary>
        public O2GRequest createOrderRequest(O2GValueMap map)
        {
            if (map == null || map.String(O2GRequestParamsEnum.Command) == null)
            {
                _lastError = "The value map has no command.";
                return null;
            }
            var request = new O2GRequest { Map = map };
            if (map.Children.Count > 0)
                foreach (var leaf in map.Leaves())
                    request.AddChild(new O2GRequest { Map = leaf });
            return request;
        }
    }
}
