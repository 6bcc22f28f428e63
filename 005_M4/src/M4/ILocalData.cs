using CommonObjects;
using ProtoBuf;

namespace M4
{
    /// <summary>
    /// A symbol source whose bars are read from disk (local data files, local composites,
    /// downloaded and portfolio symbols) rather than from a feed; TimePeriod is the timeframe of
    /// those bars.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(LocalDataFile))]
    [ProtoInclude(2, typeof(CompositeLocalData))]
    [ProtoInclude(3, typeof(PortfolioSymbol))]
    public interface ILocalData : ISource
    {
        TimePeriod TimePeriod { get; }
    }
}
