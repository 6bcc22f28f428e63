using System;

namespace M4
{
    /// <summary>
    /// Kind of a panel tree node, stored as a bit mask: a source bit (Custom, Downloaded,
    /// ServerSide, Local) OR'd with a node kind (Directory, Portfolio, Category, Symbol).
    /// Test it with HasBitFlag.
    /// </summary>
    [Flags]
    public enum InstrumentPanelEntityType
    {
        Any = 0,
        Directory = 1,
        Portfolio = 2,
        Symbol = 4,
        Category = 8,
        Custom = 16,
        Downloaded = 32,
        Local = 64,
        Primary = 128,
        Composite = 256,
        ConstNode = 512,
        DataProvider = 1024,
        // Symbol | ServerSide is 2052, the value ctlSymbolsTreePanel.LoadSymbols queries as a raw number.
        ServerSide = 2048,
        FolderContainer = 4096,
        /// <summary>
        /// Symbol rows downloaded from the server (frmMain stores them as Symbol | ServerSide).
        /// </summary>
        ExchangeSymbol = Symbol | ServerSide
    }

    /// <summary>
    /// Marks the constant root rows of the instrument panel database, so they can be found again.
    /// </summary>
    public enum InstrumentPanelEntityUniqueTag
    {
        None = 0,
        LiveData_DefaultLists = 1,
        LiveData_CustomLists = 2
    }
}
