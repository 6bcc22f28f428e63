/*
 * Lists the currency codes the code can name, 35 in all, each tagged with a serialized value equal
 * to its member name. As a result, EnumMember-aware serializers write the same text that
 * CommonUtils.ToCurrencyType parses back. The underlying integers follow declaration order
 * starting at 0, so USD is also the default value. Inserting or reordering members would change
 * any value stored as a number.
 */
using System.Runtime.Serialization;

namespace CommonObjects
{
    public enum CurrencyType
    {
        [EnumMember(Value = "USD")] USD,
        [EnumMember(Value = "CAD")] CAD,
        [EnumMember(Value = "GBP")] GBP,
        [EnumMember(Value = "CHF")] CHF,
        [EnumMember(Value = "EUR")] EUR,
        [EnumMember(Value = "JPY")] JPY,
        [EnumMember(Value = "BRL")] BRL,
        [EnumMember(Value = "MXN")] MXN,
        [EnumMember(Value = "HKD")] HKD,
        [EnumMember(Value = "AUD")] AUD,
        [EnumMember(Value = "CLP")] CLP,
        [EnumMember(Value = "CNY")] CNY,
        [EnumMember(Value = "CZK")] CZK,
        [EnumMember(Value = "DKK")] DKK,
        [EnumMember(Value = "HUF")] HUF,
        [EnumMember(Value = "INR")] INR,
        [EnumMember(Value = "IDR")] IDR,
        [EnumMember(Value = "ILS")] ILS,
        [EnumMember(Value = "KRW")] KRW,
        [EnumMember(Value = "MYR")] MYR,
        [EnumMember(Value = "NZD")] NZD,
        [EnumMember(Value = "NOK")] NOK,
        [EnumMember(Value = "PKR")] PKR,
        [EnumMember(Value = "PHP")] PHP,
        [EnumMember(Value = "PLN")] PLN,
        [EnumMember(Value = "RUB")] RUB,
        [EnumMember(Value = "SGD")] SGD,
        [EnumMember(Value = "ZAR")] ZAR,
        [EnumMember(Value = "SEK")] SEK,
        [EnumMember(Value = "TWD")] TWD,
        [EnumMember(Value = "THB")] THB,
        [EnumMember(Value = "TRY")] TRY,
		[EnumMember(Value = "GBR")] GBR,
		[EnumMember(Value = "OTE")] OTE,
		[EnumMember(Value = "OTD")] OTD
    }
}
