/*
 * Currency codes; the six members default to values zero through five in declaration order.
 */
namespace Talnetor.Api.Enums
{
    public enum CurrencyType
    {
        USD,
        GBP,
        JPY,
        AUD,
        EUR,
        CAD
    }
}
