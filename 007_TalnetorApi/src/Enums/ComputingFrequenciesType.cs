/*
 * Computation frequencies; Daily, Monthly and Quarterly default to zero, one and two.
 */
namespace Talnetor.Api.Enums
{
    public enum ComputingFrequenciesType
    {
        Daily,
        Monthly,
        Quarterly,
    }
}
