namespace M4.Trading.Forms
{
    /// <summary>
    /// How the search box of a tree panel matches node texts. The panels fill their mode list
    /// from this enum in order and cast the selected index back, so the order is the index.
    /// </summary>
    public enum SearchMode
    {
        Contains,
        Exact,
        ContainsIgnoreCase,
        StartsWith
    }
}
