/*
 * Holds one named subscription's subscriber count, last quote price and volume, and a free tag.
 */
using M4.MarketData;

namespace M4
{
    public class SubscriptionInfo : ISubscriptionInfo
    {
        public string Name { get; }
        public int NumberOfSubscribers { get; set; }
        public uint? LastQuoteVolume {get; set;}
        public double LastQuotePrice { get; set; }

        public object Tag { get; set; }

        public SubscriptionInfo(string name, int numberOfSubscribers)
        {
            Name = name;
            // Negative counts are clamped to zero, so -3 becomes 0.
            NumberOfSubscribers = numberOfSubscribers > 0 ? numberOfSubscribers : 0;
        }
    }
}
