using System.Drawing;

namespace M4.Trading.Base
{
    /// <summary>
    /// An order component that follows the broker and symbol of the trading panel carrying the
    /// same link colour.
    /// </summary>
    public interface ITradingSymbolLinked
    {
        Color LinkColor { get; }
        string LinkBroker { get; set; }
        string LinkSymbol { get; set; }
    }
}
