using CommonObjects;

namespace M4
{
    /// <summary>
    /// Builds bars of one time frame from finer bars or from quotes.
    /// </summary>
    public interface IBarWorker
    {
        void Update(BarData bar);

        void Update(WrappedQuote quote);

        BarData[] GetAllData();
    }
}
