using System;

namespace M4.Trading.Base
{
    /// <summary>
    /// Per-account settings; marked Serializable so they can be persisted as a whole.
    /// </summary>
    [Serializable]
    public class BrokerSettings
    {
        /// <summary>
        /// Account name
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// When true, the account connects automatically.
        /// </summary>
        public bool AutoConnect { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// The account is visible in accounts panel and FE chart 
        /// </summary>
        public bool IsVisible { get; set; } = true;
    }
}
