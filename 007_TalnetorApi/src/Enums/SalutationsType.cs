/*
 * Salutation options; the seven members default to values zero through six in declaration order.
 */
namespace Talnetor.Api.Enums
{
    public enum SalutationsType
    {
        Dr,
        Dr_Mrs,
        Mr,
        Mr_Mrs,
        Miss,
        Mrs,
        Ms,
    }
}
