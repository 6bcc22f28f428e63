// Stand-in for the configuration classes of the QuoteMedia streamer client
// (QuoteMedia.Streamer.Client and .Client.Auth) that 005's QuoteMediaApi builds before it creates a
// stream: the values are only recorded.
namespace QuoteMedia.Streamer.Client.Auth
{
    public class AuthConfig
    {
        internal string HostName;
        internal string PathName;
        internal int Timeout;

        public AuthConfig Host(string host) { HostName = host; return this; }
        public AuthConfig Path(string path) { PathName = path; return this; }
        public AuthConfig TimeoutMs(int timeoutMs) { Timeout = timeoutMs; return this; }
    }

    public class TokenCredentials
    {
        public TokenCredentials(string token, string webmasterId)
        {
            Token = token;
            WebmasterId = webmasterId;
        }

        internal string Token { get; }
        internal string WebmasterId { get; }
    }
}

namespace QuoteMedia.Streamer.Client
{
    using QuoteMedia.Streamer.Client.Auth;

    /// <summary>Market data message settings; messages are processed synchronously unless set otherwise.</summary>
    public class MarketdataStreamConfig
    {
        internal bool Synchronous = true;
        internal int Capacity;

        public MarketdataStreamConfig IsSynchronousMessageProcessing(bool synchronous) { Synchronous = synchronous; return this; }
        public MarketdataStreamConfig QueueCapacity(int capacity) { Capacity = capacity; return this; }
    }

    public class StreamConfig
    {
        public enum Conflation { DEFAULT, NONE }

        internal AuthConfig AuthSettings;
        internal MarketdataStreamConfig MarketdataSettings = new MarketdataStreamConfig();
        internal int IntervalMs, ConnectTimeout, ResponseTimeout;
        internal Conflation ConflationSetting;
        internal bool Reject;
        internal string MessageFormat;

        public StreamConfig Auth(AuthConfig auth) { AuthSettings = auth; return this; }
        public StreamConfig IntervalPeriodMs(int intervalMs) { IntervalMs = intervalMs; return this; }
        public StreamConfig ConflationMs(Conflation conflation) { ConflationSetting = conflation; return this; }
        /// <summary>Replaces the market data settings given before.</summary>
        public StreamConfig MarketdataStream(MarketdataStreamConfig config) { MarketdataSettings = config; return this; }
        public StreamConfig ConnectTimeoutMs(int timeoutMs) { ConnectTimeout = timeoutMs; return this; }
        public StreamConfig RejectExcessiveConnection(bool reject) { Reject = reject; return this; }
        public StreamConfig ResponseTimeoutMs(int timeoutMs) { ResponseTimeout = timeoutMs; return this; }
        public StreamConfig Format(string format) { MessageFormat = format; return this; }
    }
}
