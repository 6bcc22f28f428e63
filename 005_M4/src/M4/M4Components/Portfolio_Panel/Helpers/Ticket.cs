/*
 * Plain data holders for trade tickets: a ticket with its attached files, lists of traders/PMs and
 * trade types bundled with a ticket id, and rows that pair tickets with reconciliations. None of
 * the classes has logic, and they relate only through matching ticket ids and nested lists.
 */
using System;
using System.Collections.Generic;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public class Ticket
    {
        /// <summary>
        /// Files starts as an empty list so callers can add to it without a null check, though the
        /// public setter can still replace it with null.
        /// </summary>
        public Ticket() { Files = new List<TicketFile>(); }
        
        public int TicketId { get; set; } //ID
        public int TraderPM_ID_AR { get; set; } //Trader/PM_ID
        public string TraderPM { get; set; } // .. of TraderPM_ID_AR
        public int PostedBy { get; set; } //Posted by 
        public string PostedByName { get; set; }
        public DateTime TradeDate { get; set; } //Trade date   
        public DateTime SettleDate { get; set; } //Settle date
        public string TradeSide { get; set; }
        public string OpLiq_Status { get; set; }
        public string LeverageType { get; set; }
        public int SingleTradeType { get; set; } // Trade Type - Single
        public string SingleTradeTypeName { get; set; } // .. of SingleTradeType
        public string InstrumentRIC { get; set; } //Instrument
        public int ComplexTradeType { get; set; } //Complex
        public string ComplexTradeTypeName { get; set; } //.. of ComplexTradeType
        public string ComplexInstrument { get; set; }
        public string Suitability { get; set; }//Suitability
        public byte LockedStatus { get; set; } //Locked
        /// <summary>
        /// As a non-nullable DateTime, this holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime LastLockedStatusDate { get; set; }
        public string LastLockedStatusBy { get; set; }//Last changed by
        public string ComplianceReview { get; set; } //Compliance Review
        public string Status { get; set; }
        public List<TicketFile> Files { get; set; }
    }

    public class TicketFile
    {
        /// <summary>
        /// This should match Ticket.TicketId, but nothing here enforces that.
        /// </summary>
        public int TicketId { get; set; } 
        public string File { get; set; }
        public DateTime Date { get; set; } 
        public string UploadedBy { get; set; } 
    }
    
    public class TicketsPmsAndType
    {
        public List<TicketsPms> TicketsPms { get; set; }
        public List<TicketsTradeType> TicketsTradeTypes { get; set; }
        /// <summary>
        /// Unlike the int TicketId on Ticket and TicketFile, this is a string, so comparing them
        /// needs a conversion.
        /// </summary>
        public string TicketId { get; set; }
    }
    
    public class TicketsPms
    {
        public int TraderPMID { get; set; }
        public string TraderPMName { get; set; }
        public string PMCode { get; set; }
        public string TraderCode { get; set; }
        /// <summary>
        /// Is_Trader is a byte while IsAccountant is a bool, so the two flags are read differently.
        /// </summary>
        public byte Is_Trader { get; set; }
        public bool IsAccountant { get; set; }
        public string AccountantCode { get; set; }
    }

    public class TicketsTradeType
    {
        public int TradeTypeID { get; set; }
        public string TradeTypeName { get; set; }
        /// <summary>
        /// The two flags are independent, so nothing here stops a trade type from being both or
        /// neither.
        /// </summary>
        public bool IsSymple { get; set; }
        public bool IsComplex { get; set; }
    }
    
    public class TicketreconciliationRow
    {
        /// <summary>
        /// Each row pairs one ReconciliationID with one TicketID.
        /// </summary>
        public int ReconciliationToTicketID { get; set; }
        public int ReconciliationID { get; set; }
        public int TicketID { get; set; }
        public string Name { get; set; }
        public string User { get; set; }
    }
}
