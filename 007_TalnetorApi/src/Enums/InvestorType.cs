/*
 * Investor kinds, used as named; the three members default to zero, one and two.
 */
namespace Talnetor.Api.Enums
{
    public enum InvestorType
    {
        DEF_Individual,
        DEF_Company,
        DEF_Fund,
    }
}
