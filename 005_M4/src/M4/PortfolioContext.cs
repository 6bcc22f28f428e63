using CommonObjects;
using System;

namespace M4
{
    /// <summary>
    /// Portfolio Context which holds all neccessary info to save and load a portfolio Entity from Disk (not portfolio module)
    /// </summary>
    [Serializable]
    public class PortfolioContext
    {
        /// <summary>
        /// Account value - current value based on current tickers marked as active and prices.
        /// </summary>
        public double AccountValue;

        /// <summary>
        /// to which data source this portfolio entity is connected. All portfolios like charts, watchmanager, portfolio module etc have this property
        /// </summary>
        public string FeedKey;

        /// <summary>
        /// Constructor which initializes all needed properties with parameters passed
        /// </summary>
        /// <param name="accountValue"></param>
        /// <param name="feedKey">to which data source this portfolio entity is connected. All portfolios like charts, watchmanager, portfolio module etc have this property</param>
        public PortfolioContext(double accountValue, string feedKey)
        {
            // Both values are stored as given; a null feed key is accepted.
            FeedKey = feedKey;
            // The account value is a snapshot taken at save time and is not recomputed on load.
            AccountValue = accountValue;
        }
    }
}
