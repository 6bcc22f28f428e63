/*
 * Defines two row shapes for trade ticket allocations. TradeTicketAllocationRow1 is a plain holder
 * that its constructor fills once. TradeTicketAllocationRow is the bindable one: each data
 * property keeps a private backing field, and its setter compares the new value with the current
 * one, stores it only if they differ, and then calls OnPropertyChanged with the property's name,
 * which raises PropertyChanged to any listener. Its full constructor goes through those setters
 * and then sets a default image from the project resources with matching ImageText, while the
 * parameterless constructor leaves both unset.
 */
using M4.Properties;
using System;
using System.ComponentModel;
using System.Drawing;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// There is no parameterless constructor, so callers must pass all eleven values; the IDs,
    /// CustodianId and CustodialAccount are not constructor parameters and stay 0 or null until
    /// set.
    /// </summary>
    public class TradeTicketAllocationRow1
    {
        public Int32 AllocationDetailID { get; set; }
        public Int32 TradeAllocationID { get; set; }
        public Int32 TicketID { get; set; }
        public Int32 CustodianId { get; set; }
        public String Portfolio { get; set; }
        public String Account { get; set; }
        public String CustodialAccount { get; set; }
        public String RIC { get; set; }
        public String TradeType { get; set; }
        public String Broker { get; set; }
        public String OrderType { get; set; }
        public DateTime TradeDate { get; set; }
        public String Interface { get; set; }
        /// <summary>
        /// Quantity, Price and Amount are nullable and copied as given; Amount is not computed from
        /// Quantity and Price here.
        /// </summary>
        public Decimal? Quantity { get; set; }
        public Decimal? Price { get; set; }
        public Decimal? Amount { get; set; }
        public TradeTicketAllocationRow1(String Portfolio, String Account,  String RIC, String TradeType, String Broker, 
            String OrderType, DateTime TradeDate, String Interface, Decimal? Quantity, Decimal? Price, Decimal? Amount)
        {
            this.Portfolio = Portfolio;
            this.Account = Account;
            this.RIC = RIC;
            this.TradeType = TradeType;
            this.Broker = Broker;
            this.OrderType = OrderType;
            this.TradeDate = TradeDate;
            this.Interface = Interface;
            this.Quantity = Quantity;
            this.Price = Price;
            this.Amount = Amount;
        }

    }

    [Serializable]
    public class TradeTicketAllocationRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Within this class, each backing field is touched only by its own property's accessors,
        /// so every change made through the properties passes the equality check and the
        /// notification.
        /// </summary>
        private string _portfolio;
        private string _account;
        private string _custodialAccount;
        private string _RIC;
        private string _tradeType;
        private string _broker;
        private string _orderType;
        private DateTime _tradeDate;
        private DateTime _settleDate;
        private string _interface;
        private Decimal? _quantity;
        private Decimal? _price;
        private Decimal? _amount;
        private Decimal? _comission;
        private Bitmap _image;

        /// <summary>
        /// Raised with the property name only after a value actually changes; it stays null until a
        /// listener subscribes, and OnPropertyChanged tolerates that.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These four IDs and ImageText are auto-properties, so assigning them raises no
        /// PropertyChanged, and a bound view is not told of their changes.
        /// </summary>
        public Int32 AllocationDetailID { get; set; }
        public Int32 TradeAllocationID { get; set; }
        public Int32 TicketID { get; set; }
        public Int32 CustodianId { get; set; }
        /// <summary>
        /// The full constructor sets this to "NONCHECK" together with the NONCHECK image; nothing
        /// in this class updates it when Image changes later.
        /// </summary>
        public String ImageText { get; set; }

        public Bitmap Image
        {
            get
            {
                return _image;
            }

            set
            {
                // object.Equals returns true for the same reference, so assigning the Bitmap
                // already held raises nothing, while assigning null over an existing image does
                // raise.
                if (object.Equals(this.Image, value))
                    return;

                this._image = value;
                this.OnPropertyChanged("Image", true);
            }
        }

        public String Portfolio
        {
            get
            {
                return _portfolio;
            }

            set
            {
                // Strings compare by value and case-sensitively: replacing "abc" with "ABC" raises
                // the event, and null and the empty string count as different.
                if (object.Equals(this.Portfolio, value))
                    return;

                this._portfolio = value;
                this.OnPropertyChanged("Portfolio", true);
            }
        }
        public String Account
        {
            get
            {
                return _account;
            }

            set
            {
                if (object.Equals(this.Account, value))
                    return;

                this._account = value;
                this.OnPropertyChanged("Account", true);
            }
        }
        public String CustodialAccount
        {
            get
            {
                return _custodialAccount;
            }

            set
            {
                if (object.Equals(this.CustodialAccount, value))
                    return;

                this._custodialAccount = value;
                this.OnPropertyChanged("CustodialAccount", true);
            }
        }
        public String RIC
        {
            get
            {
                return _RIC;
            }

            set
            {
                if (object.Equals(this.RIC, value))
                    return;

                this._RIC = value;
                this.OnPropertyChanged("RIC", true);
            }
        }
        public String TradeType
        {
            get
            {
                return _tradeType;
            }

            set
            {
                if (object.Equals(this.TradeType, value))
                    return;

                this._tradeType = value;
                this.OnPropertyChanged("TradeType", true);
            }
        }
        public String Broker
        {
            get
            {
                return _broker;
            }

            set
            {
                if (object.Equals(this.Broker, value))
                    return;

                this._broker = value;
                this.OnPropertyChanged("Broker", true);
            }
        }
        public String OrderType
        {
            get
            {
                return _orderType;
            }

            set
            {
                if (object.Equals(this.OrderType, value))
                    return;

                this._orderType = value;
                this.OnPropertyChanged("OrderType", true);
            }
        }
        public DateTime TradeDate
        {
            get
            {
                return _tradeDate;
            }

            set
            {
                // The DateTime is boxed and compared by value, so setting the same date again does
                // nothing, while a different time on the same day counts as a change.
                if (object.Equals(this.TradeDate, value))
                    return;

                this._tradeDate = value;
                this.OnPropertyChanged("TradeDate", true);
            }
        }
        public DateTime SettleDate
        {
            get
            {
                return _settleDate;
            }

            set
            {
                if (object.Equals(this.SettleDate, value))
                    return;

                this._settleDate = value;
                this.OnPropertyChanged("SettleDate", true);
            }
        }
        public String Interface
        {
            get
            {
                return _interface;
            }

            set
            {
                if (object.Equals(this.Interface, value))
                    return;

                this._interface = value;
                this.OnPropertyChanged("Interface", true);
            }
        }
        public Decimal? Quantity
        {
            get
            {
                return _quantity;
            }

            set
            {
                // Decimal equality ignores scale: with 1.0 stored, setting 1.00 counts as equal,
                // so the field keeps 1.0 and no event fires; null replaced by null is also equal.
                if (object.Equals(this.Quantity, value))
                    return;

                this._quantity = value;
                this.OnPropertyChanged("Quantity", true);
            }
        }
        public Decimal? Price
        {
            get
            {
                return _price;
            }

            set
            {
                if (object.Equals(this.Price, value))
                    return;

                this._price = value;
                this.OnPropertyChanged("Price", true);
            }
        }
        public Decimal? Amount
        {
            get
            {
                return _amount;
            }

            set
            {
                if (object.Equals(this.Amount, value))
                    return;

                this._amount = value;
                this.OnPropertyChanged("Amount", true);
            }
        }
        public Decimal? Comission
        {
            get
            {
                return _comission;
            }

            set
            {
                // Follows the same pattern as Quantity; the constructor takes no commission, so it
                // starts null.
                if (object.Equals(this.Comission, value))
                    return;
                this._comission = value;
                this.OnPropertyChanged("Comission", true);
            }
        }



        /// <summary>
        /// Leaves every field at its default, with Image and ImageText null, and raises nothing;
        /// callers fill the row through the properties.
        /// </summary>
        public TradeTicketAllocationRow() { }
        /// <summary>
        /// Assigns through the properties, so each value passes the equality check: values equal to
        /// the defaults (null strings and amounts, DateTime.MinValue) are skipped, and no event
        /// reaches anyone because no listener can be attached yet.
        /// </summary>
        public TradeTicketAllocationRow(String Portfolio, String Account, String CustodialAccount, String RIC, String TradeType, String Broker,
            String OrderType, DateTime TradeDate, String Interface, Decimal? Quantity,
            Decimal? Price, Decimal? Amount,DateTime SettleDate)
        {
            this.Portfolio = Portfolio;
            this.Account = Account;
            this.CustodialAccount = CustodialAccount;
            this.RIC = RIC;
            this.TradeType = TradeType;
            this.Broker = Broker;
            this.OrderType = OrderType;
            this.TradeDate = TradeDate;
            this.Interface = Interface;
            this.Quantity = Quantity;
            this.Price = Price;
            this.Amount = Amount;
            this.SettleDate = SettleDate;
            // Every row built by this constructor starts with the NONCHECK resource image and the
            // matching text.
            this.Image = Resources.NONCHECK;
            this.ImageText = "NONCHECK";
        }

        /// <summary>
        /// Virtual so that a subclass can extend notification; the name goes unchanged into
        /// PropertyChangedEventArgs, so the strings in the setters must match the property names
        /// for bindings to pick them up.
        /// </summary>
        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

}
