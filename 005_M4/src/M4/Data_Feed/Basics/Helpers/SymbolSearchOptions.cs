/*
 * Holds the criteria for a symbol search as settable strings, with no defaults, checks or
 * behaviour of its own.
 */
namespace M4.Data_Feed.Basics.Helpers
{
    public class SymbolSearchOptions
    {
        public string Symbol { get; set; }
        public string LocalSymbol { get; set; }
        public string Exchange { get; set; }
        public string Currency { get; set; }
        public string InstrumentType { get; set; }
        public string MatchPattern { get; set; }
    }
}
