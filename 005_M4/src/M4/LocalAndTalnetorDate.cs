/*
 * Plain settable holder for three strings, Symbol, Local and Talnetor, with an empty constructor.
 */
namespace M4
{
    public class LocalAndTalnetorDate
    {
        public string Symbol { get; set; }
        public string Local { get; set; }
        public string Talnetor { get; set; }

        public LocalAndTalnetorDate()
        {

        }
    }
}
