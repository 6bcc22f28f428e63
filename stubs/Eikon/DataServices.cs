// Stand-in for DataServices of the Thomson Reuters Eikon desktop data access SDK, used by 005's
// EikonDataFeed. The real SDK talks to a running Eikon Desktop; here the data services answer
// in-process from the local bar files (stubs/LocalBarFiles): Initialize reports Initializing, then Ok;
// the realtime and time series services are in Realtime.cs and TimeSeries.cs.
using System;
using ThomsonReuters.Desktop.SDK.DataAccess.Realtime;
using ThomsonReuters.Desktop.SDK.DataAccess.TimeSeries;

namespace ThomsonReuters.Desktop.SDK.DataAccess
{
    public enum DataServicesState { NotInitialized, Initializing, BipListUpdating, BipListUpdated, Ok, Failure, ShuttingDown }

    public class DataServicesStateChangedEventArgs : EventArgs
    {
        public DataServicesStateChangedEventArgs(DataServicesState state) { State = state; }
        public DataServicesState State { get; }
    }

    public interface IDataServices
    {
        event EventHandler<DataServicesStateChangedEventArgs> StateChanged;
        void Initialize(string appName);
        RealtimeService Realtime { get; }
        TimeSeriesService TimeSeries { get; }
    }

    public class DataServices : IDataServices
    {
        internal static readonly LocalBarFiles.EventQueue Events = new LocalBarFiles.EventQueue("Eikon events");

        public static IDataServices Instance { get; } = new DataServices();

        public event EventHandler<DataServicesStateChangedEventArgs> StateChanged;

        public RealtimeService Realtime { get; } = new RealtimeService();
        public TimeSeriesService TimeSeries { get; } = new TimeSeriesService();

        public void Initialize(string appName)
        {
            Events.Post(() => SetState(DataServicesState.Initializing));
            Events.Post(() => SetState(DataServicesState.Ok));
        }

        private void SetState(DataServicesState state)
        {
            StateChanged?.Invoke(this, new DataServicesStateChangedEventArgs(state));
        }
    }
}
