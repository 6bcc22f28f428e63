/*
 * Holds a Ticket and an ExxNode together so both can be passed as one object.
 */
using M4.M4Components.Portfolio_Panel.Helpers;

namespace M4.M4Components.Portfolio_Panel
{
    public class TicketAndNode
    {
        public Ticket Ticket { get; set; }
        public ExxNode Node { get; set; }
    }
}
