/*
 * Gender options; Male defaults to zero and Female to one.
 */
namespace Talnetor.Api.Enums
{
    public enum GenderType
    {
        Male,
        Female,
    }
}
