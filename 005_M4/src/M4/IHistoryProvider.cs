using System;
using System.Threading;
using System.Threading.Tasks;

namespace M4
{
    /// <summary>
    /// A feed of history bars: the newest barsCount bars, bars up to endTime, or bars between two
    /// times.
    /// </summary>
    public interface IHistoryProvider
    {
        Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, CancellationToken cancellationToken = default);

        Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            DateTime endTime, int barsCount, CancellationToken cancellationToken = default);

        Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            DateTime startTime, DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default);

        Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40,
            CancellationToken cancellationToken = default);

        void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount,
            Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null,
            CancellationToken cancellationToken = default);
    }
}
