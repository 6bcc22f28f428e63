/*
 * Holds one named peg list, a provider name with its symbols; both constructors leave Symbols
 * non-null, and the list passed in is kept as given.
 */
using System.Collections.Generic;

namespace M4.Trading.Base.Helpers
{
    public class PegSymbols
    {
        public string Name { get; set; }
        public List<string> Symbols { get; set; }

        public PegSymbols()
        {
            Symbols = new List<string>();
        }

        public PegSymbols(string name, List<string> symbols)
        {
            Name = name;
            Symbols = symbols ?? new List<string>();
        }
    }
}
