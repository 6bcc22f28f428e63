using ThomsonReuters.Desktop.SDK.DataAccess.Realtime;

namespace M4.Data_Feed.Feeds.Eikon
{
    /// <summary>
    /// A watched RIC with the realtime subscription that streams it; the subscription is stopped
    /// when the last subscriber leaves.
    /// </summary>
    public class EikonSubscriptionInfo : SubscriptionInfo
    {
        public RealtimeDataSubscription Subscription { get; }

        public EikonSubscriptionInfo(RealtimeDataSubscription subscription, string name, int numberOfSubscribers)
            : base(name, numberOfSubscribers)
        {
            Subscription = subscription;
        }
    }
}
