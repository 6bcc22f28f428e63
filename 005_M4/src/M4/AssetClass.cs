/*
 * Holds a custodian symbol, a ConId and an asset label as strings.
 */
namespace M4
{
    public class AssetClass
    {
        public string CustodianSymbol { get; set; }
        public string ConId { get; set; }
        public string Asset { get; set; }
    }
}
