using CommonObjects;

namespace M4.Data_Feed.InteractiveBroker.Helpers
{
    /// <summary>
    /// Pairs a ticker id with its symbol and the most recent quote received.
    /// </summary>
    public class Subscriber
    {
        public int TickerId { get; set; }
        public string Symbol { get; set; }
        /// <summary>
        /// Stays null until the first tick for this ticker arrives.
        /// </summary>
        public WrappedQuote LastTick { get; set; } = null;
        /// <summary>
        /// Set by the first last-trade price tick; forex quotes never get one.
        /// </summary>
        public bool HasLast { get; set; }
    }
}
