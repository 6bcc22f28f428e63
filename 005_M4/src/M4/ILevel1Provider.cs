using System.Collections.Generic;

namespace M4
{
    /// <summary>
    /// A feed of live (level 1) quotes, counted per subscribed symbol.
    /// </summary>
    public interface ILevel1Provider
    {
        event NewQuoteDelegate NewQuote;

        List<string> AdditionalFields { get; }

        ICollection<SubscriptionInfo> GetActiveSymbols();

        void Subscribe(string symbol);

        void UnSubscribe(string symbol);
    }
}
