/*
 * Pairs a security list symbol with its Bloomberg identifier.
 */
namespace SYNEVEL.api.Helpers
{
    class Instrument
    {
        public string Name { get; set; }

        public string Bloomberg { get; set; }
    }
}
