// Stand-in for the realtime service of the Thomson Reuters Eikon desktop data access SDK
// (ThomsonReuters.Desktop.SDK.DataAccess.Realtime) that 005's EikonDataFeed subscribes with. Started
// subscriptions raise one update per RIC, on the SDK's callback thread, with the asked fields of the
// RIC's latest bar in the local bar files (LAST, BID and ASK at its close; sizes are not known and
// not sent); an unknown RIC's update carries no field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LocalBarFiles;
using ThomsonReuters.Desktop.SDK.DataAccess.Common;

namespace ThomsonReuters.Desktop.SDK.DataAccess.Realtime
{
    public class FieldUpdate
    {
        internal FieldUpdate(string text) { Value = new FieldValue(text); }
        public FieldValue Value { get; }
    }

    /// <summary>The updated fields of each RIC of one update.</summary>
    public interface IRealtimeUpdateDictionary : IEnumerable<KeyValuePair<string, IReadOnlyDictionary<string, FieldUpdate>>>
    {
    }

    internal class RealtimeUpdateDictionary : Dictionary<string, IReadOnlyDictionary<string, FieldUpdate>>, IRealtimeUpdateDictionary
    {
    }

    public class RealtimeService
    {
        public RealtimeDataSubscriptionSetup SetupDataSubscription() => new RealtimeDataSubscriptionSetup();
    }

    public class RealtimeDataSubscriptionSetup
    {
        private string[] _rics = new string[0];
        private string[] _fields = new string[0];
        private Action<IRealtimeUpdateDictionary> _onUpdated;

        public RealtimeDataSubscriptionSetup WithRics(params string[] rics) { _rics = rics; return this; }
        public RealtimeDataSubscriptionSetup WithFields(params string[] fields) { _fields = fields; return this; }
        public RealtimeDataSubscriptionSetup OnDataUpdated(Action<IRealtimeUpdateDictionary> onUpdated) { _onUpdated = onUpdated; return this; }

        public RealtimeDataSubscription CreateAndStart()
        {
            var subscription = new RealtimeDataSubscription();
            var rics = _rics;
            var fields = _fields;
            var onUpdated = _onUpdated;
            DataServices.Events.Post(() =>
            {
                if (subscription.Stopped || onUpdated == null) return;
                var update = new RealtimeUpdateDictionary();
                foreach (var ric in rics)
                {
                    var bar = BarStore.Last(ric);
                    var values = new Dictionary<string, FieldUpdate>();
                    if (bar != null)
                    {
                        var close = bar.Close.ToString(CultureInfo.InvariantCulture);
                        foreach (var field in fields.Where(f => f == "LAST" || f == "BID" || f == "ASK"))
                            values[field] = new FieldUpdate(close);
                    }
                    update[ric] = values;
                }
                onUpdated(update);
            });
            return subscription;
        }
    }

    public class RealtimeDataSubscription
    {
        internal bool Stopped;

        public void Stop() { Stopped = true; }
    }
}
