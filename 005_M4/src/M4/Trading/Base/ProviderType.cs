namespace M4.Trading.Base
{
    /// <summary>
    /// Kind of provider a peg symbol mapping names: its ProviderId is an order-routing id or a
    /// data-provider id accordingly.
    /// </summary>
    public enum ProviderType
    {
        DataProvider,
        OrderRouting
    }
}
