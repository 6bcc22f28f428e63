/*
 * Holds one position's account, symbol, size, prices and profit figures, plus descriptive
 * identifiers and the broker contract, as a bindable object. Each property raises PropertyChanged
 * only when its value differs. Closed is derived from Quantity rather than stored. Set refreshes
 * an existing instance in place from a newer snapshot, so bound views keep the same object and
 * only see events for fields that changed. Derived types extend this by overriding Set and calling
 * OnPropertyChanged for their own properties.
 */
using System.ComponentModel;
using IBApi;

namespace M4.Trading.Base.Entries
{
    public class PositionInfo : INotifyPropertyChanged
    {
        private string _positionId;
        private string _accountId;
        private string _symbol;
        private decimal _quantity;
        private decimal _realizedPnL;
        private decimal _unRealizedPnL;
        private decimal _lastPrice;
        private decimal _avgFillPrice;
        private decimal _openPL;
        private string _description;
        private string _ISIN;
        private string _CUSIP;
        private string _exchange;
        private Contract _contract;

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

        public decimal OpenPL
        {
            get { return _openPL; }
            set
            {
                if (_openPL != value)
                {
                    _openPL = value;
                    OnPropertyChanged("OpenPL");
                }
            }
        }

        public decimal RealizedPnL
        {
            get { return _realizedPnL; }
            set
            {
                if (_realizedPnL != value)
                {
                    _realizedPnL = value;
                    OnPropertyChanged("RealizedPnL");
                }
            }
        }

        public decimal UnrealizedPnL
        {
            get { return _unRealizedPnL; }
            set
            {
                if (_unRealizedPnL != value)
                {
                    _unRealizedPnL = value;
                    OnPropertyChanged("UnrealizedPnL");
                }
            }
        }

        public decimal LastPrice
        {
            get { return _lastPrice; }
            set
            {
                if (_lastPrice != value)
                {
                    _lastPrice = value;
                    OnPropertyChanged("LastPrice");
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

        public Contract Contract
        {
            get { return _contract; }
            set
            {
                // This comparison is by reference unless the contract type defines its own
                // operator, so a new instance with the same details still raises Contract.
                if (_contract != value)
                {
                    _contract = value;
                    OnPropertyChanged("Contract");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public string ISIN
        {
            get { return _ISIN; }
            set
            {
                if (_ISIN != value)
                {
                    _ISIN = value;
                    OnPropertyChanged("ISIN");
                }
            }
        }

        public string CUSIP
        {
            get { return _CUSIP; }
            set
            {
                if (_CUSIP != value)
                {
                    _CUSIP = value;
                    OnPropertyChanged("CUSIP");
                }
            }
        }

        public string Exchange
        {
            get { return _exchange; }
            set
            {
                if (_exchange != value)
                {
                    _exchange = value;
                    OnPropertyChanged("Exchange");
                }
            }
        }

        /// <summary>
        /// True exactly when Quantity is 0. No PropertyChanged is raised for Closed when Quantity
        /// changes, so bindings to Closed do not refresh on their own.
        /// </summary>
        public bool Closed
        {
            get { return Quantity == 0; }
        }

        /// <summary>
        /// Copies every value as given, zeros and nulls included, unlike OrderInfo.SetOrder, which
        /// keeps current values over defaults. Contract, Description, ISIN, CUSIP and Exchange stay
        /// as they are on this instance. A null argument throws NullReferenceException.
        /// </summary>
        public virtual void Set(PositionInfo position)
        {
            PositionId = position.PositionId;
            Symbol = position.Symbol;
            Quantity = position.Quantity;
            RealizedPnL = position.RealizedPnL;
            UnrealizedPnL = position.UnrealizedPnL;
            LastPrice = position.LastPrice;
            AvgFillPrice = position.AvgFillPrice;
            AccountId = position.AccountId;
            OpenPL = position.OpenPL;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and virtual so that derived classes such as Stage5PositionInfo raise events for
        /// their own properties through it.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
