/*
 * Holds one secondary account of a portfolio and tells bound views when its Currency or Code
 * changes. Each of those two setters stores the value and raises PropertyChanged only when the new
 * value differs from the current one. Id, PortfolioId, Portfolio and CurrencyId are plain
 * auto-properties and change without any notification.
 */
using System.ComponentModel;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public class PortfolioSecondaryAccount : INotifyPropertyChanged
    {
        private string _currency;
        private string _code;
        public int Id { get; set; }
        public int PortfolioId { get; set; }

        public string Portfolio { get; set; }
        public int CurrencyId { get; set; }

        public string Currency
        {
            get
            {
                return _currency;
            }

            set
            {
                if (object.Equals(Currency, value))
                {
                    return;
                }

                _currency = value;

                OnPropertyChanged("Currency", true);
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                if (object.Equals(Code, value))
                {
                    return;
                }

                _code = value;

                OnPropertyChanged("Code", true);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name when a handler is subscribed, so a
        /// bound grid cell shows the new value.
        /// </summary>
        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
