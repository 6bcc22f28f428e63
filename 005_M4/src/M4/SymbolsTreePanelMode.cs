namespace M4
{
    /// <summary>
    /// Which symbols a symbol tree panel shows: live feed symbols, local data files, local
    /// composite instruments, downloaded data, or portfolios.
    /// </summary>
    public enum SymbolsTreePanelMode
    {
        Live,
        Local,
        LocalComposites,
        Downloaded,
        Portfolio
    }
}
