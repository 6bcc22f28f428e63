/*
 * Models one row linking an instrument's RIC to a custodian, with exchange, country, currency and
 * five generically named string slots. The string properties with backing fields raise
 * PropertyChanged when they are given a different value, so a bound view sees those edits. The
 * plain auto-properties raise nothing. Every notifying setter compares, then stores, then
 * notifies, and every notification goes through OnPropertyChanged.
 */
using System.ComponentModel;

namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
    public class RICToCustodian : INotifyPropertyChanged
    {
        /// <summary>
        /// Id, RICId, RIC, RICName, CustodianId and ExchangeCountry are plain auto-properties, so
        /// changing them after binding does not refresh a view that listens to PropertyChanged.
        /// </summary>
        public int Id { get; set; }
        public int RICId { get; set; }
        public string RIC { get; set; }
        public string RICName { get; set; }
        public int CustodianId { get; set; }

        public string ExchangeCountry { get; set; }
        private string _custodian;
        public string Custodian
        {
            get => _custodian;
            set
            {
                // Equals here is the static object.Equals, so either value may be null without
                // throwing, and string contents rather than references decide equality; assigning
                // the same text again sends no event.
                if (Equals(Custodian, value)) return;

                // The field is stored before notifying so that handlers reading Custodian see the
                // new value.
                _custodian = value;
                OnPropertyChanged(nameof(Custodian), true);
            }
        }
        
        private string _exchange;

        public string Exchange
        {
            get => _exchange;
            set
            {
                if (Equals(Exchange, value)) return;

                _exchange = value;
                OnPropertyChanged(nameof(Exchange), true);
            }
        }

        private string _custodianSymbol;

        public string CustodianSymbol
        {
            get => _custodianSymbol;
            set
            {
                if (Equals(CustodianSymbol, value)) return;

                _custodianSymbol = value;
                OnPropertyChanged(nameof(CustodianSymbol), true);
            }
        }
        
        
        private string _country;

        public string Country
        {
            get => _country;
            set
            {
                if (Equals(Country, value)) return;

                _country = value;
                OnPropertyChanged(nameof(Country), true);
            }
        }
        
        
        private string _currency;

        public string Currency
        {
            get => _currency;
            set
            {
                if (Equals(Currency, value)) return;

                _currency = value;
                OnPropertyChanged(nameof(Currency), true);
            }
        }
        
        
        private string _property1;

        public string Property1
        {
            get => _property1;
            set
            {
                if (Equals(Property1, value)) return;

                _property1 = value;
                OnPropertyChanged(nameof(Property1), true);
            }
        }
        
        
        private string _property2;

        public string Property2
        {
            get => _property2;
            set
            {
                if (Equals(Property2, value)) return;

                _property2 = value;
                OnPropertyChanged(nameof(Property2), true);
            }
        }
        
        
        private string _property3;

        public string Property3
        {
            get => _property3;
            set
            {
                if (Equals(Property3, value)) return;

                _property3 = value;
                OnPropertyChanged(nameof(Property3), true);
            }
        }
        
        
        private string _property4;

        public string Property4
        {
            get => _property4;
            set
            {
                if (Equals(Property4, value)) return;

                _property4 = value;
                OnPropertyChanged(nameof(Property4), true);
            }
        }
        
        private string _property5;

        public string Property5
        {
            get => _property5;
            set
            {
                if (Equals(Property5, value)) return;

                _property5 = value;
                OnPropertyChanged(nameof(Property5), true);
            }
        }

        /// <summary>
        /// Raised with the changed property's name and this object as sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so that a derived type can extend notification; with no subscribers the
        /// null-conditional invoke does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
