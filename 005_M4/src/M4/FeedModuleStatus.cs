namespace M4
{
    /// <summary>
    /// Release state of a feed module; only stable modules are offered in the feed lists.
    /// </summary>
    public enum FeedModuleStatus
    {
        Stable
    }
}
