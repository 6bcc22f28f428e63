using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CommonObjects;

namespace M4
{
    /// <summary>
    /// The program's access to the feeds: feed lists, history, live quotes and charts.
    /// </summary>
    public interface IDataManager
    {
        event NewQuoteDelegate NewQuote;

        event SymbolSubscriptionDelegate SymbolSubscribed;

        event SymbolSubscriptionDelegate SymbolUnsubscribed;

        void RefreshFeedKeys();

        bool IsFeedSupportPeriodicity(string feedKey, ManagerPeriodicity periodicity);

        List<IDataFeed> GetFeeds();

        void RemoveNotSelectedFeeds();

        INewsSupported GetNewsDataFeed();

        List<Tuple<string, FeedStatus>> GetFeedsKeys();

        void StopData();

        Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity,
            int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null,
            CancellationToken cancellationToken = default);

        void GetHistoryAsync(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime,
            DateTime? endTime, CancellationToken cancellationToken = default);

        Task<HistoryRequestAnswer> GetHistory(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity,
            int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default);

        Task<HistoryRequestAnswer> GetHistory(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity,
            int interval, int barsCount, CancellationToken cancellationToken = default);

        Task<HistoryRequestAnswer> GetHistory(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity,
            int interval, DateTime startTime, DateTime endTime, int timeout = 40,
            CancellationToken cancellationToken = default);

        Task<List<BarData>> GetHistory(ManagerSymbol symbol);

        void LoadRealTimeChartAsync(ChartCreateParams param, ChartSelection selection);

        void LoadLocalChartAsync(ChartCreateParams param, ManagerSymbol symbol, string templatePath = null);

        void LoadCompositeChart(ChartCreateParams param, ChartSelection selection);

        string GetChartTitle(string title, ManagerPeriodicity barPeriodicity, int barSize);

        string GetChartTitle(ManagerSymbol symbol, ManagerPeriodicity barPeriodicity, int barSize);

        string GetChartTitle(string title, TimeFrame timeframe);

        Task<WrappedQuote> GetLastPriceAndVolume(string feedKey, ManagerSymbol symbol);

        void Subscribe(string feedKey, params ManagerSymbol[] symbols);

        void UnSubscribe(string feedKey, params ManagerSymbol[] symbols);

        ICollection<SubscriptionInfo> GetFeedActiveSymbols(string feedKey);

        List<string> GetFeedAdditionalFields(string feedKey);
    }
}
