/*
 * Umbrella kinds; SimplePortfolio defaults to zero, Consolidation to one and Composite to two.
 */
namespace Talnetor.Api.Enums
{
    public enum UmbrellaType
    {
        SimplePortfolio,
        Consolidation,
        Composite,
    }
}
