/*
 * Phone number kinds; the six members default to values zero through five in declaration order.
 */
namespace Talnetor.Api.Enums
{
    public enum PhoneType
    {
        DirectDial,
        Fax,
        Home,
        Mobile,
        Work,
        Other,
    }
}
