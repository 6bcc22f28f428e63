/*
 * Contact kinds; Individual defaults to zero and Company to one.
 */
namespace Talnetor.Api.Enums
{
    public enum ContactType
    {
        Individual,
        Company
    }
}
