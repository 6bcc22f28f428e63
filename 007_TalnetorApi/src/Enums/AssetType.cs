/*
 * Asset categories; the six members default to values zero through five in declaration order.
 */
namespace Talnetor.Api.Enums
{
    public enum AssetType
    {
        Equities,
        FixedIncome,
        Funds,
        Futures,
        Options,
        UserAssets
    }
}
