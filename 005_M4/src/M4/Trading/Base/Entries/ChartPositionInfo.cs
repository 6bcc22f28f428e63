/*
 * Pairs a position with a profit-or-loss figure held as a double.
 */
namespace M4.Trading.Base.Entries
{
    public class ChartPositionInfo
    {
        public PositionInfo Position { get; set; }
        public double PL { get; set; }
    }
}
