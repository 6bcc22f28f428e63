/*
 * Names the kinds of address; the four members default to values zero through three.
 */
namespace Talnetor.Api.Enums
{
    public enum AddressType
    {
        Home,
        Mailing,
        Work,
        Other
    }
}
