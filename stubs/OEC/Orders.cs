// Stand-in for the order classes of the OEC (OpenECry / GAIN Capital) API that 005's
// GainCapitalDataFeed fills (OrderDraft) and reads back (Order with its fills, versions and states,
// Command). Orders are held in memory by the stand-in OECClient.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OEC.Data;

namespace OEC.API
{
    public class OrderDraft
    {
        internal Order Source;

        public Contract Contract { get; set; }
        public Account Account { get; set; }
        public OrderType Type { get; set; }
        public OrderSide Side { get; set; }
        public int Quantity { get; set; }
        public double Price { get; set; }
        public double Price2 { get; set; }
        public OrderFlags Flags { get; set; }
        public bool IsManual { get; set; }
        /// <summary>UTC end of a good-till-date order.</summary>
        public DateTime End { get; set; } = Version.MaximumEnd;

        public OrderParts GetInvalidParts()
        {
            var parts = OrderParts.None;
            if (Account == null) parts |= OrderParts.Account;
            if (Contract == null) parts |= OrderParts.Contract;
            if (Side != OrderSide.Buy && Side != OrderSide.Sell) parts |= OrderParts.Side;
            if (Quantity <= 0) parts |= OrderParts.Quantity;
            if (Type != OrderType.Market && Type != OrderType.MOO && Type != OrderType.MOC && Price <= 0) parts |= OrderParts.Price;
            if (Type == OrderType.StopLimit && Price2 <= 0) parts |= OrderParts.Price2;
            return parts;
        }
    }

    public class Order
    {
        public int ID { get; internal set; }
        public Account Account { get; internal set; }
        public Contract Contract { get; internal set; }
        public OrderType Type { get; internal set; }
        internal OrderSide Side;
        public bool IsBuySide => Side == OrderSide.Buy;
        public int Quantity { get; internal set; }
        public double Price { get; internal set; }
        public double Price2 { get; internal set; }
        public OrderFlags Flags { get; internal set; }
        /// <summary>UTC.</summary>
        public DateTime Timestamp { get; internal set; }
        public Order Parent { get; internal set; }
        public Order OCO { get; internal set; }
        public Order Linked { get; internal set; }
        public Fills Fills { get; } = new Fills();
        public Versions Versions { get; } = new Versions();
        public States States { get; } = new States();
        public OrderState CurrentState => States.Last?.OrderState ?? OrderState.New;
        public bool IsFilled => CurrentState == OrderState.Filled;
        public bool IsFinalState => CurrentState == OrderState.Filled || CurrentState == OrderState.Closed ||
                                    CurrentState == OrderState.Rejected || CurrentState == OrderState.Removed;
        public bool ReadOnly => false;

        public override string ToString() => ID.ToString();
    }

    public class Fill
    {
        public Order Order { get; internal set; }
        /// <summary>Signed: positive for a buy.</summary>
        public int Quantity { get; internal set; }
        public int AbsQuantity => Math.Abs(Quantity);
        public double Price { get; internal set; }
        /// <summary>UTC.</summary>
        public DateTime Timestamp { get; internal set; }
        public double Commission { get; internal set; }
        public string Comments { get; internal set; } = "";
        /// <summary>The order fill a position fill comes from (the fill itself here).</summary>
        public Fill SourceFill => this;
    }

    public class Fills
    {
        private readonly List<Fill> _items = new List<Fill>();

        public int Count => _items.Count;
        public Fill this[int index] => _items[index];
        public Fill Last => _items.LastOrDefault();
        public int TotalQuantity => _items.Sum(f => f.AbsQuantity);
        public double AvgPrice => TotalQuantity == 0 ? 0 : _items.Sum(f => f.AbsQuantity * f.Price) / TotalQuantity;

        internal void Add(Fill fill) => _items.Add(fill);
    }

    public class Version
    {
        /// <summary>The end of an order that does not expire.</summary>
        public static readonly DateTime MaximumEnd = DateTime.MaxValue;

        /// <summary>UTC.</summary>
        public DateTime End { get; internal set; }
    }

    public class Versions
    {
        private readonly List<Version> _items = new List<Version>();
        public Version Last => _items.LastOrDefault();
        internal void Add(Version version) => _items.Add(version);
    }

    public class State
    {
        public OrderState OrderState { get; internal set; }
        public string Comments { get; internal set; } = "";
        /// <summary>UTC.</summary>
        public DateTime Timestamp { get; internal set; }
    }

    public class States
    {
        private readonly List<State> _items = new List<State>();
        public State Last => _items.LastOrDefault();
        internal void Add(State state) => _items.Add(state);
    }

    public class Command
    {
        public CommandType Type { get; internal set; }
        public CommandState State { get; internal set; }
        public string ResultComments { get; internal set; } = "";
    }

    /// <summary>The client's orders by ID.</summary>
    public class Orders : IEnumerable<Order>
    {
        private readonly List<Order> _items = new List<Order>();

        public bool ContainsKey(int id)
        {
            lock (_items) return _items.Any(o => o.ID == id);
        }

        public Order this[int id]
        {
            get { lock (_items) return _items.FirstOrDefault(o => o.ID == id); }
        }

        internal void Add(Order order)
        {
            lock (_items) _items.Add(order);
        }

        public IEnumerator<Order> GetEnumerator()
        {
            lock (_items) return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
