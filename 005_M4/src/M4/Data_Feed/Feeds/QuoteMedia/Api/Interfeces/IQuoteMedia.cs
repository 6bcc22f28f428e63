using System.Threading;
using System.Threading.Tasks;

namespace M4.Data_Feed.Feeds.QuoteMedia.Api.Interfeces
{
    /// <summary>
    /// The QuoteMedia connection the feed uses: log in (the new enterprise token lands in Token),
    /// stream a symbol's quotes through NewQuote until it is unsubscribed, and drop the login.
    /// </summary>
    public interface IQuoteMedia
    {
        event NewQuoteDelegate NewQuote;

        string Token { get; set; }

        Task<bool> Connect(string WebMasterId, string WebServicePassword, int PrimaryLocation, string EnterpriseToken, CancellationToken cancellationToken);

        void Subscribe(string symbol, string WebMasterId, string WebServicePassword);

        void Unsubscribe(string symbol);

        void Disconnect();
    }
}
