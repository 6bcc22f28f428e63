/*
 * Holds a symbol with its base unit size, set by the constructor.
 */
namespace M4
{
    public class OfferData
    {
        public int BaseUnitSize { get; set; }

        public string Symbol { get; set; }

        public OfferData(int baseUnitSize, string symbol)
        {
            BaseUnitSize = baseUnitSize;
            Symbol = symbol;
        }
    }
}
