/*
 * Mutable quote for one symbol. FixService creates it on subscribe and overwrites its bid, ask,
 * midpoint, volume and time on each snapshot.
 */
using System;

namespace SYNEVEL.api.Helpers
{
    public class Tick
    {
        public int Id { get; set; }

        public string Symbol { get; set; }

        public double Last { get; set; }

        public double? Ask { get; set; }

        public double? Bid { get; set; }

        public int Volume { get; set; }

        public DateTime Date { get; set; }

        public Tick(int id, string symbol)
        {
            Id = id;
            Symbol = symbol;
        }
    }
}
