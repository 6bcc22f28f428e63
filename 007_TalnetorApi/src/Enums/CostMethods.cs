/*
 * Cost method choices; the ten members default to values zero through nine, so reordering them
 * changes their values.
 */
namespace Talnetor.Api.Enums
{
    public enum CostMethods
    {
        FIFO,
        LIFO,
        HIFO,
        LOFO,
        LGUT,
        Specific,
        AverageCost,
        AverageSingleLot,
        DayTradeThenAvgSingleLot,
        DayTradeThenFIFO,
    }
}
