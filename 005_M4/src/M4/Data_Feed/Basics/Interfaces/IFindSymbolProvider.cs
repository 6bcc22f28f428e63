using System.Drawing;
using System.Threading.Tasks;
using M4.Data_Feed.Basics.Helpers;

namespace M4.Data_Feed.Basics.Interfaces
{
    /// <summary>
    /// A feed that searches its instruments; the first entry of each list is the catch-all
    /// choice.
    /// </summary>
    public interface IFindSymbolProvider
    {
        string FeedKey { get; }
        Image Logo { get; }

        string[] GetAvailableCurrencies();

        string[] GetAvailableExchanges();

        string[] GetAvailableInstrumentTypes();

        Task<SymbolInfo[]> GetResults(SymbolSearchOptions options);
    }
}
