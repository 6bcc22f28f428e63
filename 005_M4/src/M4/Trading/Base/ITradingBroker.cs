/*
 * Defines what the trading side needs from a broker connection: connection control, current
 * accounts, positions and orders, order placement in single, bracket, OCO and OSO forms, and
 * events that report changes. Callers call Connect, then read the collections or handle the
 * events.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace M4.Trading.Base
{
    /// <summary>
    /// A broker connection as the trading manager sees it: its accounts, positions and orders,
    /// and the order operations it carries out.
    /// </summary>
    public interface ITradingBroker : IDisposable
    {
        string BrokerName { get; }
        Image BrokerSmallLogo { get; }
        Image BrokerLargeLogo { get; }
        ILoginCredentials Credentials { get; set; }
        int NextOrderId { get; }
        bool IsConnected { get; }
        IEnumerable<AccountInfo> Accounts { get; }
        IEnumerable<PositionInfo> Positions { get; }
        IEnumerable<OrderInfo> Orders { get; }

        /// <summary>
        /// Every event passes the broker as its first argument, so one handler can serve several
        /// brokers.
        /// </summary>
        event Action<ITradingBroker, OrderInfo> OrderUpdated;
        event Action<ITradingBroker, PositionInfo> PositionUpdated;
        event Action<ITradingBroker, AccountInfo> AccountUpdated;
        event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;
        event Action<ITradingBroker, string, bool> ConnectionChanged;
        event Action<ITradingBroker, string> NewError;

        void Connect();
        void Disconnect();
        void PlaceOrder(OrderInfo order);
        /// <summary>
        /// The order to change is given by an int id, while CancelOrder takes its id as an object.
        /// </summary>
        void ModifyOrder(int orderId, OrderInfo newOrder);
        void CancelOrder(object originalOrderId);
        /// <summary>
        /// The entry, profit and stop orders are passed together in one call rather than placed one
        /// at a time.
        /// </summary>
        void PlaceBracketOrders(OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder);
        void PlaceOCOOrders(OrderInfo leg1Order, OrderInfo leg2Order);
        void PlaceOSOOrders(OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder);
    }
}
