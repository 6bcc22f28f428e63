/*
 * Return calculation methods; the five members default to values zero through four in order.
 */
namespace Talnetor.Api.Enums
{
    public enum ROIMethodsTypes
    {
        TimeWeighted,
        IRR,
        ModifiedDietz,
        SimpleDietz,
        PriceReturn,
    }
}
