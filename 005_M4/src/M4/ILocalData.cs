using CommonObjects;

namespace M4
{
    /// <summary>
    /// A symbol source whose bars are read from disk (local data files, local composites,
    /// downloaded and portfolio symbols) rather than from a feed; TimePeriod is the timeframe of
    /// those bars.
    /// </summary>
    public interface ILocalData : ISource
    {
        TimePeriod TimePeriod { get; }
    }
}
