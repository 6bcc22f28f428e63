namespace M4
{
    /// <summary>
    /// The kind of job a scheduler event runs, and the component that owns it (see
    /// ComponentHelper.ToComponentManager).
    /// </summary>
    public enum ComponentType
    {
        RelativeStrength,
        RelativeRotation,
        MarketScanner,
        SymbolsDownload,
        CustodialData
    }
}
