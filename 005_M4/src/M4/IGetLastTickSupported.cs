using System.Threading.Tasks;
using M4.DataServer;

namespace M4
{
    /// <summary>
    /// A feed that answers the last trade of a symbol on request.
    /// </summary>
    public interface IGetLastTickSupported
    {
        Task<Tick> GetLastTick(string symbol);
    }
}
