namespace M4
{
    /// <summary>
    /// Connection state of a data feed; a new feed starts NotConnected.
    /// </summary>
    public enum FeedStatus
    {
        NotConnected,
        Connecting,
        ConnectInProcess,
        Connected,
        Stable,
        Disconnected,
        Stopped,
        NONE
    }
}
