using System.Drawing;

namespace M4.Trading
{
    /// <summary>
    /// A feed whose trade marks must be shown beside its data (the copyright boxes).
    /// </summary>
    public interface ITradeMarksRequired
    {
        Image[] TradeMarks { get; }
    }
}
