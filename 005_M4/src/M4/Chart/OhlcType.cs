namespace M4.Chart
{
    /// <summary>
    /// The parts of a symbol's bars, each kept in its own chart series. The lower-cased name is
    /// the series suffix, e.g. Close gives ".close".
    /// </summary>
    public enum OhlcType
    {
        Open,
        High,
        Low,
        Close,
        Volume
    }
}
