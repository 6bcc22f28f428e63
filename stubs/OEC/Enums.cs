// Stand-in for the enumerations of the OEC (OpenECry / GAIN Capital) API that 005's
// GainCapitalDataFeed maps to and from its own order, account and command values.
using System;

namespace OEC.Data
{
    public enum OrderType { Market, Limit, Stop, StopLimit, MOO, MOC, MIT }

    public enum OrderSide { Buy, Sell }

    public enum OrderState { New, Pending, Preserved, Working, WorkingOCO, Filled, Closed, Rejected, Removed }

    public enum OrderFlags { Day, GTC, FOK, IOC }

    /// <summary>The parts of an order draft that fail validation.</summary>
    [Flags]
    public enum OrderParts { None = 0, Account = 1, Contract = 2, Side = 4, Quantity = 8, Price = 16, Price2 = 32 }

    public enum CommandState { Sent, Executed, Rejected }

    public enum CommandType { Create, Modify, Cancel }

    public enum FailReason { InvalidUserOrPassword, ConnectionFailed }

    public enum AccountType { Customer, Inventory, TrackOnly }
}
