/*
 * Plain data holder: every field is settable and nothing is checked, so a feed fills what it knows
 * and the rest stay null or zero.
 */
namespace M4.Data_Feed
{
    /// <summary>
    /// One instrument found by a symbol search.
    /// </summary>
    public class SymbolInfo
    {
        public string SymbolName { get; set; }
        public string LocalSymbol { get; set; }
        public int ContractID { get; set; }
        public string Currency { get; set; }
        public string Exchange { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public decimal TickIncrement { get; set; }
    }
}
