/*
 * A bindable order row for one broker order. SetOrder copies an OrderInfo snapshot into it, and
 * each property raises PropertyChanged only when its value really differs. SetOrder takes a field
 * from the snapshot only when that field holds a non-default value, so later partial updates fill
 * in or overwrite fields without wiping the ones already known. ChildOrders is created on first
 * read as a list that bound controls may not add to, edit or remove from.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;

namespace M4.Trading.Base.Helpers
{
    public class ParentOrder : INotifyPropertyChanged
    {
        /// <summary>
        /// Left null until the ChildOrders getter first runs.
        /// </summary>
        private BindingList<OrderInfo> _childOrders;
        private DateTime _closedTime;
        private decimal _commision;
        private string _group;
        private string _message;
        private string _positionId;
        private string _accountId;
        private DateTime? _expirationDate;
        private Expiration _tif;
        private decimal _stopPrice;
        private decimal _limitPrice;
        private decimal _avgFillPrice;
        private decimal _filledQuantity;
        private decimal _quantity;
        private OrderType _type;
        private OrderSide _side;
        private OrderStatus _status;
        private DateTime _open;
        private string _symbol;
        private int _parentOrderId;
        /// <summary>
        /// Typed as object, so any kind of exchange-side identifier can be stored and bound.
        /// </summary>
        private object _exchangeOrderId;
        private DateTime? _fillTime;

        /// <summary>
        /// Hidden from property grids, and set straight through without raising PropertyChanged.
        /// </summary>
        [Browsable(false)]
        public string BrokerName { get; set; }

        public string AccountId
        {
            get { return _accountId; }
            set
            {
                // Each setter follows this pattern: assign and notify only on a real change, so
                // re-setting the same value fires no event.
                if (_accountId != value)
                {
                    _accountId = value;
                    OnPropertyChanged("AccountId");
                }
            }
        }

        public string PositionId
        {
            get { return _positionId; }
            set
            {
                if (_positionId != value)
                {
                    _positionId = value;
                    OnPropertyChanged("PositionId");
                }
            }
        }

        /// <summary>
        /// Marks the local order number as the row key; SetOrder fills it from
        /// OrderInfo.LocalOrderId.
        /// </summary>
        [Key]
        [DisplayName("Order Id")]
        public int ParentOrderId
        {
            get { return _parentOrderId; }
            set
            {
                if (_parentOrderId != value)
                {
                    _parentOrderId = value;
                    OnPropertyChanged("ParentOrderId");
                }
            }
        }
        
        [DisplayName("Original Order Id")]
        public object ExchangeOrderId
        {
            get { return _exchangeOrderId; }
            set
            {
                if (_exchangeOrderId != value)
                {
                    _exchangeOrderId = value;
                    OnPropertyChanged("ExchangeOrderId");
                }
            }
        }

        public string Symbol
        {
            get { return _symbol; }
            set
            {
                if (_symbol != value)
                {
                    _symbol = value;
                    OnPropertyChanged("Symbol");
                }
            }
        }

        public DateTime Open
        {
            get { return _open; }
            set
            {
                if (_open != value)
                {
                    _open = value;
                    OnPropertyChanged("Open");
                }
            }
        }

        public OrderStatus Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        public OrderSide Side
        {
            get { return _side; }
            set
            {
                if (_side != value)
                {
                    _side = value;
                    OnPropertyChanged("Side");
                }
            }
        }

        public OrderType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        public decimal FilledQuantity
        {
            get { return _filledQuantity; }
            set
            {
                if (_filledQuantity != value)
                {
                    _filledQuantity = value;
                    OnPropertyChanged("FilledQuantity");
                }
            }
        }

        public decimal AvgFillPrice
        {
            get { return _avgFillPrice; }
            set
            {
                if (_avgFillPrice != value)
                {
                    _avgFillPrice = value;
                    OnPropertyChanged("AvgFillPrice");
                }
            }
        }

        public decimal LimitPrice
        {
            get { return _limitPrice; }
            set
            {
                if (_limitPrice != value)
                {
                    _limitPrice = value;
                    OnPropertyChanged("LimitPrice");
                }
            }
        }

        public decimal StopPrice
        {
            get { return _stopPrice; }
            set
            {
                if (_stopPrice != value)
                {
                    _stopPrice = value;
                    OnPropertyChanged("StopPrice");
                }
            }
        }

        public Expiration TIF
        {
            get { return _tif; }
            set
            {
                if (_tif != value)
                {
                    _tif = value;
                    OnPropertyChanged("TIF");
                }
            }
        }

        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }
            set
            {
                if (_expirationDate != value)
                {
                    _expirationDate = value;
                    OnPropertyChanged("ExpirationDate");
                }
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public string Group
        {
            get { return _group; }
            set
            {
                if (_group != value)
                {
                    _group = value;
                    OnPropertyChanged("Group");
                }
            }
        }

        public decimal Commision
        {
            get { return _commision; }
            set
            {
                if (_commision != value)
                {
                    _commision = value;
                    OnPropertyChanged("Commision");
                }
            }
        }

        [DisplayName("Completed Time")]
        public DateTime ClosedTime
        {
            get { return _closedTime; }
            set
            {
                if (_closedTime != value)
                {
                    _closedTime = value;
                    OnPropertyChanged("ClosedTime");
                }
            }
        }

        [DisplayName("Fill Time")]
        public DateTime? FillTime
        {
            get { return _fillTime; }
            set
            {
                if (_fillTime != value)
                {
                    _fillTime = value;
                    OnPropertyChanged("FillTime");
                }
            }
        }

        /// <summary>
        /// Parameterless constructor for binding and serialization; every field starts at its
        /// default.
        /// </summary>
        public ParentOrder() { }

        /// <summary>
        /// The broker name is stored first, then the order's fields are merged into the empty row.
        /// </summary>
        public ParentOrder(OrderInfo order, string brokerName)
        {
            BrokerName = brokerName;
            SetOrder(order);
        }

        /// <summary>
        /// Merges a snapshot into this row. Every assignment goes through a property setter, so one
        /// PropertyChanged is raised for each field that actually changes. A default value in the
        /// snapshot never clears a field: if Quantity is 100 and order.Quantity is 0, Quantity
        /// stays 100; if order.Quantity is 50, it becomes 50 and "Quantity" is raised.
        /// </summary>
        public void SetOrder(OrderInfo order)
        {
            ExpirationDate = GetValidValue(ExpirationDate, order.ExpirationDate);
            FilledQuantity = GetValidValue(FilledQuantity, order.FilledQuantity);
            LimitPrice = GetValidValue(LimitPrice, order.LimitPrice);
            Type = GetValidValue(Type, order.Type);
            Open = GetValidValue(Open, order.Open);
            // The local order id from the snapshot becomes this row's key.
            ParentOrderId = GetValidValue(ParentOrderId, order.LocalOrderId);
            ExchangeOrderId = GetValidValue(ExchangeOrderId, order.ExchangeOrderId);
            TIF = GetValidValue(TIF, order.TIF);
            Quantity = GetValidValue(Quantity, order.Quantity);
            AvgFillPrice = GetValidValue(AvgFillPrice, order.AvgFillPrice);
            Side = GetValidValue(Side, order.Side);
            StopPrice = GetValidValue(StopPrice, order.StopPrice);
            Symbol = GetValidValue(Symbol, order.Symbol);
            Status = GetValidValue(Status, order.Status);
            AccountId = GetValidValue(AccountId, order.AccountId);
            PositionId = GetValidValue(PositionId, order.PositionId);
            // For strings only null is the default, so an empty message from the snapshot still
            // overwrites the old one.
            Message = GetValidValue(Message, order.Message);
            Commision = GetValidValue(Commision, order.Commision);
            Group = GetValidValue(Group, order.Group);
            // An unset DateTime equals DateTime.MinValue, which is the default, so it leaves
            // ClosedTime unchanged.
            ClosedTime = GetValidValue(ClosedTime, order.ClosedTime);
            FillTime = GetValidValue(FillTime, order.FillTime);
        }

        /// <summary>
        /// Returns newValue unless it equals default(T): null for references and nullables, zero
        /// for numbers, DateTime.MinValue, and the zero-valued member for enums. A field therefore
        /// can't be reset to its default through SetOrder.
        /// </summary>
        private T GetValidValue<T>(T oldValue, T newValue)
        {
            // Object.Equals boxes both values and compares them by value, so this works for value
            // types and for null.
            if (!Object.Equals(newValue, default(T)))
            {
                return newValue;
            }
            else
            {
                return oldValue;
            }
        }


        /// <summary>
        /// Getting this property never returns null: a missing list is created here, and no
        /// PropertyChanged is raised for that.
        /// </summary>
        public BindingList<OrderInfo> ChildOrders
        {
            get
            {
                if (_childOrders == null)
                {
                    _childOrders = new BindingList<OrderInfo>();
                    // These flags tell bound controls such as grids that rows may not be added,
                    // edited or removed through the UI.
                    _childOrders.AllowNew = false;
                    _childOrders.AllowEdit = false;
                    _childOrders.AllowRemove = false;
                }
                return _childOrders;
            }
            // A list assigned here keeps its own Allow flags. Assigning null makes the next get
            // create a fresh locked list.
            set
            {
                if (_childOrders != value)
                {
                    _childOrders = value;
                    OnPropertyChanged("ChildOrders");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
