/*
 * Holds one order's state as a bindable record, where each settable property raises
 * PropertyChanged only when its value actually changes, so a bound grid or view refreshes field by
 * field. Updates that arrive later are merged in with SetOrder, which keeps the current value
 * wherever the incoming order carries its type's default. Clone produces a detached copy that can
 * be edited on its own. LocalOrderId starts at -1, which SetOrder reads as no id supplied. Status
 * also records in IsStatusUpdated whether its last assignment changed it, so callers check that
 * flag right after a status write or a merge.
 */
using M4.Trading.Base.Enums;
using System;
using System.ComponentModel;


namespace M4.Trading.Base.Entries
{
    /// <summary>
    /// Serializable allows the object to be binary formatted. ReadOnly(true) on the class makes a
    /// property grid show every property as not editable, and the DisplayName and Browsable
    /// attributes below only change captions and visibility there.
    /// </summary>
    [Serializable]
    [ReadOnly(true)]
    public class OrderInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// C# overload resolution prefers this constructor over OrderInfo(bool isManual = true) for
        /// a plain new OrderInfo(), so an order built that way has IsManual false.
        /// </summary>
        public OrderInfo()
        {

        }

        private OrderStatus _status;
        private string _symbol;
        private object _exchangeLinkedOrderId;
        private object _exchangeOrderId;
        private int? _localParentOrderId;
        /// <summary>
        /// -1 marks an order that has no local id yet, and SetOrder keeps the current id whenever
        /// the incoming one is -1.
        /// </summary>
        private int _localOrderId = -1;
        private DateTime _open;
        private string _positionId;
        private string _accountId;
        private OrderSide _side;
        private OrderType _type;
        private AutomatedOrderType _automatedOrderType;
        private decimal _quantity;
        private decimal _filledQuantity;
        private decimal _avgFillPrice;
        private decimal _limitPrice;
        private decimal _stopPrice;
        private Expiration _tif;
        private DateTime? _expirationDate;
        private string _message;
        private string _group;
        private string _profile;
        private decimal _commision;
        private DateTime _closedTime;
        private DateTime? _fillTime;

        public string AccountId
        {
            get { return _accountId; }
            set
            {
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

        [DisplayName("Order Id")]
        public int LocalOrderId
        {
            get { return _localOrderId; }
            set
            {
                if (_localOrderId != value)
                {
                    _localOrderId = value;
                    OnPropertyChanged("LocalOrderId");
                }
            }
        }

        public int? LocalParentOrderId
        {
            get { return _localParentOrderId; }
            set
            {
                if (_localParentOrderId != value)
                {
                    _localParentOrderId = value;
                    OnPropertyChanged("LocalParentOrderId");
                }
            }
        }

        /// <summary>
        /// The exchange ids are held as object so that any key type the broker uses fits here.
        /// </summary>
        [DisplayName("Original Order Id")]
        public object ExchangeOrderId
        {
            get { return _exchangeOrderId; }
            set
            {
                // For object, != compares references, so assigning a different boxed instance with
                // the same value, such as a second boxed 42, still counts as a change and raises
                // ExchangeOrderId.
                if (_exchangeOrderId != value)
                {
                    _exchangeOrderId = value;
                    OnPropertyChanged("ExchangeOrderId");
                }
            }
        }

        [Browsable(false)]
        public object ExchangeLinkedOrderId
        {
            get { return _exchangeLinkedOrderId; }
            set
            {
                if (_exchangeLinkedOrderId != value)
                {
                    _exchangeLinkedOrderId = value;
                    OnPropertyChanged("ExchangeLinkedOrderId");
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
                // Unlike the other setters, the flag is written on every assignment, even one that
                // changes nothing, so it only describes the most recent write: assigning the same
                // status twice leaves it false after the second write.
                IsStatusUpdated = _status != value;
                _status = value;
                if (IsStatusUpdated)
                {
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

        public AutomatedOrderType AutomatedOrderType
        {
            get { return _automatedOrderType; }
            set
            {
                if (_automatedOrderType != value)
                {
                    _automatedOrderType = value;
                    OnPropertyChanged("AutomatedOrderType");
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

        public string Profile
        {
            get { return _profile; }
            set
            {
                if (_profile != value)
                {
                    _profile = value;
                    OnPropertyChanged("Profile");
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
        /// Set by the Status setter on each write, so it must be read before the next Status
        /// assignment overwrites it, including the one inside SetOrder.
        /// </summary>
        [Browsable(false)]
        public bool IsStatusUpdated { get; set; }

        /// <summary>
        /// Get-only, so it is fixed at construction, and Clone carries it across through the
        /// constructor argument.
        /// </summary>
        public bool IsManual { get; }

        /// <summary>
        /// Stop, StopLimit and MIT all count as stop-triggered. StopLimit also satisfies IsLimit,
        /// so the two flags can both be true, and neither raises its own PropertyChanged when Type
        /// changes.
        /// </summary>
        [Browsable(false)]
        public bool IsStop
        {
            get
            {
                return Type == OrderType.Stop || Type == OrderType.StopLimit || Type == OrderType.MIT;
            }
        }

        [Browsable(false)]
        public bool IsLimit
        {
            get
            {
                return Type == OrderType.Limit || Type == OrderType.StopLimit;
            }
        }

        /// <summary>
        /// Callers write new OrderInfo(false) for orders that were not entered by hand. The default
        /// of true is never reached through new OrderInfo(), which binds to the parameterless
        /// constructor instead.
        /// </summary>
        public OrderInfo(bool isManual = true)
        {
            IsManual = isManual;
        }

        /// <summary>
        /// Copies through the public setters onto a fresh object, so the copy starts with no
        /// PropertyChanged subscribers and the exchange id objects are shared by reference. Because
        /// Status is assigned on a new instance, the copy's IsStatusUpdated is true unless the
        /// status equals the enum's zero value.
        /// </summary>
        public OrderInfo Clone()
        {
            return new OrderInfo(IsManual)
            {
                AccountId = AccountId,
                PositionId = PositionId,
                LocalOrderId = LocalOrderId,
                LocalParentOrderId = LocalParentOrderId,
                ExchangeOrderId = ExchangeOrderId,
                ExchangeLinkedOrderId = ExchangeLinkedOrderId,
                Symbol = Symbol,
                Open = Open,
                Status = Status,
                Side = Side,
                Type = Type,
                AutomatedOrderType = AutomatedOrderType,
                Quantity = Quantity,
                FilledQuantity = FilledQuantity,
                AvgFillPrice = AvgFillPrice,
                LimitPrice = LimitPrice,
                StopPrice = StopPrice,
                TIF = TIF,
                ExpirationDate = ExpirationDate,
                Message = Message,
                Profile = Profile,
                Group = Group,
                Commision = Commision,
                ClosedTime = ClosedTime
            };
        }

        /// <summary>
        /// Merges another snapshot of the same order into this one. Each field takes the incoming
        /// value unless that value equals its type's default (null, 0, DateTime.MinValue or the
        /// enum's zero member), in which case the current value stays. A field can therefore never
        /// be cleared back to its default here; for example, an incoming Quantity of 0 keeps the
        /// existing quantity. A null order throws NullReferenceException on the first line.
        /// </summary>
        public void SetOrder(OrderInfo order)
        {
            AccountId = GetValidValue(AccountId, order.AccountId);
            PositionId = GetValidValue(PositionId, order.PositionId);
            // -1 is filtered out before GetValidValue, which would otherwise accept it as a
            // non-default value, and GetValidValue then also rejects 0. An incoming -1 or 0 keeps
            // the current id, while an incoming 7 replaces it.
            LocalOrderId = order.LocalOrderId == -1 ? LocalOrderId : GetValidValue(LocalOrderId, order.LocalOrderId);
            // For int? the default is null, so only null is skipped here, and a parent id of 0 is
            // a real value that overwrites the current one.
            LocalParentOrderId = GetValidValue(LocalParentOrderId, order.LocalParentOrderId);
            ExchangeOrderId = GetValidValue(ExchangeOrderId, order.ExchangeOrderId);
            ExchangeLinkedOrderId = GetValidValue(ExchangeLinkedOrderId, order.ExchangeLinkedOrderId);
            Symbol = GetValidValue(Symbol, order.Symbol);
            Open = GetValidValue(Open, order.Open);
            // Status is always reassigned, even when the old value is kept, so IsStatusUpdated
            // afterwards tells whether this merge changed the status.
            Status = GetValidValue(Status, order.Status);
            Side = GetValidValue(Side, order.Side);
            Type = GetValidValue(Type, order.Type);
            AutomatedOrderType = GetValidValue(AutomatedOrderType, order.AutomatedOrderType);
            Quantity = GetValidValue(Quantity, order.Quantity);
            FilledQuantity = GetValidValue(FilledQuantity, order.FilledQuantity);
            AvgFillPrice = GetValidValue(AvgFillPrice, order.AvgFillPrice);
            LimitPrice = GetValidValue(LimitPrice, order.LimitPrice);
            StopPrice = GetValidValue(StopPrice, order.StopPrice);
            TIF = GetValidValue(TIF, order.TIF);
            ExpirationDate = GetValidValue(ExpirationDate, order.ExpirationDate);
            Message = GetValidValue(Message, order.Message);
            Group = GetValidValue(Group, order.Group);
            Commision = GetValidValue(Commision, order.Commision);
            ClosedTime = GetValidValue(ClosedTime, order.ClosedTime);
        }

        /// <summary>
        /// Equals(object, object) boxes both values and treats two nulls as equal, so it works for
        /// reference, value and nullable types alike. The test is against default(T), not against
        /// oldValue.
        /// </summary>
        private T GetValidValue<T>(T oldValue, T newValue)
        {
            if (!Equals(newValue, default(T)))
            {
                return newValue;
            }

            return oldValue;
        }

        #region System overrides

        /// <summary>
        /// Gives a pipe-separated summary: an order with id 7, account A1 and symbol XYZ starts as
        /// 7|A1|XYZ| and continues with side, type, quantity, prices, TIF and status.
        /// </summary>
        public override string ToString()
        {
            return $"{LocalOrderId}|{AccountId}|{Symbol}|{Side}|{Type}|{Quantity}|{StopPrice}|{LimitPrice}|{TIF}|{Status}";
        }

        /// <summary>
        /// Matches orders by local id, account and symbol only, ignoring every other field, and
        /// string == is ordinal, so symbol case matters. Equals and GetHashCode are not overridden,
        /// so collections still compare orders by reference.
        /// </summary>
        public bool IsEqual(OrderInfo other)
        {
            return other != null &&
                   LocalOrderId == other.LocalOrderId &&
                   AccountId == other.AccountId &&
                   Symbol == other.Symbol;
        }

        #endregion System overrides

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional invoke lets an order with no subscribers simply skip the event.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged
    }
}
