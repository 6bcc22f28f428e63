// Stand-in for the configuration classes of the QuoteMedia streamer client
// (QuoteMedia.Streamer.Client and .Client.Auth) that 005's QuoteMediaApi builds before it creates a
// stream: of the values, only whether market data messages are processed synchronously is kept.
namespace QuoteMedia.Streamer.Client.Auth
{
    public class AuthConfig
    {
        public AuthConfig Host(string host) => this;
        public AuthConfig Path(string path) => this;
        public AuthConfig TimeoutMs(int timeoutMs) => this;
    }

    public class TokenCredentials
    {
        public TokenCredentials(string token, string webmasterId)
        {
        }
    }
}

namespace QuoteMedia.Streamer.Client
{
    using QuoteMedia.Streamer.Client.Auth;

    /// <summary>Market data message settings; messages are processed synchronously unless set otherwise.</summary>
    public class MarketdataStreamConfig
    {
        internal bool Synchronous = true;

        public MarketdataStreamConfig IsSynchronousMessageProcessing(bool synchronous) { Synchronous = synchronous; return this; }
        public MarketdataStreamConfig QueueCapacity(int capacity) => this;
    }

    public class StreamConfig
    {
        public enum Conflation { DEFAULT, NONE }

        internal MarketdataStreamConfig MarketdataSettings = new MarketdataStreamConfig();

        public StreamConfig Auth(AuthConfig auth) => this;
        public StreamConfig IntervalPeriodMs(int intervalMs) => this;
        public StreamConfig ConflationMs(Conflation conflation) => this;
        /// <summary>Replaces the market data settings given before.</summary>
        public StreamConfig MarketdataStream(MarketdataStreamConfig config) { MarketdataSettings = config; return this; }
        public StreamConfig ConnectTimeoutMs(int timeoutMs) => this;
        public StreamConfig RejectExcessiveConnection(bool reject) => this;
        public StreamConfig ResponseTimeoutMs(int timeoutMs) => this;
        public StreamConfig Format(string format) => this;
    }
}
