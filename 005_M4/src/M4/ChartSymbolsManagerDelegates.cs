using CommonObjects;

namespace M4
{
    /// <summary>
    /// Raised by ChartSymbolsManager with the bar count and the chart's visible record count.
    /// </summary>
    public delegate void RecordsCountChangedDelegate(int recordsCount, int visibleRecords);

    public delegate void SymbolUpdatedDelegate(QuoteUpdate update);

    public delegate void SymbolChangedHandler(ManagerSymbol symbol, ActionType action);
}
