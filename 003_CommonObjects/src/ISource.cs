namespace CommonObjects
{
    /// <summary>
    /// Where a symbol's data comes from when it is not a feed's (local files, portfolios);
    /// a ManagerSymbol with no source is a feed symbol.
    /// </summary>
    public interface ISource
    {
    }
}
