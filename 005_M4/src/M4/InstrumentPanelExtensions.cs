/*
 * Flag test: true only when every bit of other is set in e.
 */
namespace M4
{
    public static class InstrumentPanelExtensions
    {
        public static bool HasBitFlag(this InstrumentPanelEntityType e, InstrumentPanelEntityType other)
        {
            return ((e & other) == other);
        }
    }
}
