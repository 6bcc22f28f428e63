/*
 * Holds one data feed's numeric id and display name.
 */
namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
    public class Datafeed
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
