/*
 * Holds one editable row of fee split data: portfolio identity, alias, custodial account, currency
 * and ten numbered pairs, each an integer code with a decimal percentage. Each bindable setter
 * compares the incoming value with the current one. Only when they differ does it store the value
 * and raise PropertyChanged with the property's own name, so a bound view refreshes just that
 * value. The ID properties and the Changed and Deleted flags are plain auto-properties, so setting
 * them never notifies bindings.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public class FeeSplitsRow : INotifyPropertyChanged
    {

        /// <summary>
        /// Backing fields for the notifying properties; in this class each is written only by its
        /// setter after the equality check.
        /// </summary>
        private string _portfolio;
        private string _alias;
        private string _custodialAccount;
        private string _currency;
        /// <summary>
        /// The ten code/percentage pairs default to 0 and 0m, so an unset slot reads as code 0 with
        /// 0 percent.
        /// </summary>
        private int _STK1Code;
        private decimal _STK1Pct;
        private int _STK2Code;
        private decimal _STK2Pct;
        private int _STK3Code;
        private decimal _STK3Pct;
        private int _STK4Code;
        private decimal _STK4Pct;
        private int _STK5Code;
        private decimal _STK5Pct;
        private int _STK6Code;
        private decimal _STK6Pct;
        private int _STK7Code;
        private decimal _STK7Pct;
        private int _STK8Code;
        private decimal _STK8Pct;
        private int _STK9Code;
        private decimal _STK9Pct;
        private int _STK10Code;
        private decimal _STK10Pct;
        /// <summary>
        /// Identifiers carried with the row; as auto-properties, changing them raises no
        /// PropertyChanged.
        /// </summary>
        public int StakeHolderFeeID { get; set; }
        public int PortfolioID { get; set; }

        /// <summary>
        /// State flags kept on the row itself; nothing in this class sets or reads them, and
        /// toggling them does not notify bindings.
        /// </summary>
        public bool Changed { get; set; }
        public bool Deleted { get; set; }

        public string Portfolio
        {
            get => _portfolio;
            set
            {
                // Equals(object, object) treats two nulls as equal but null and an empty string as
                // different, so going from null to "" still raises a notification.
                if (Equals(Portfolio, value))
                {
                    return;
                }
                _portfolio = value;
                // CallerMemberName fills in "Portfolio" here, so the event names the property
                // without a string literal.
                OnPropertyChanged();
            }
        }

        public string Alias
        {
            get => _alias;
            set
            {
                // The string comparison is ordinal and case-sensitive, so changing "abc" to "ABC"
                // counts as a change and raises the event.
                if (Equals(Alias, value))
                {
                    return;
                }
                _alias = value;
                OnPropertyChanged();
            }
        }

        public string CustodialAccount
        {
            get => _custodialAccount;
            set
            {
                if (Equals(CustodialAccount, value))
                {
                    return;
                }
                // The value is stored before notifying, so a handler that reads CustodialAccount
                // during the event sees the new value.
                _custodialAccount = value;
                OnPropertyChanged();
            }
        }

        public string Currency
        {
            get => _currency;
            set
            {
                // Setting the same currency twice raises the event only once, so repeated
                // identical assignments do not refire handlers.
                if (Equals(Currency, value))
                {
                    return;
                }
                _currency = value;
                OnPropertyChanged();
            }
        }

        public int STK1Code
        {
            get => _STK1Code;
            set
            {
                // Both ints are boxed and compared by value, so assigning 5 when 5 is stored
                // returns early without an event.
                if (Equals(STK1Code, value))
                {
                    return;
                }
                _STK1Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK1Pct
        {
            get => _STK1Pct;
            set
            {
                // Boxed decimals compare by numeric value and ignore scale: with 1.5m stored,
                // assigning 1.50m returns early, so the stored value keeps its single decimal
                // digit and no event fires.
                if (Equals(STK1Pct, value))
                {
                    return;
                }
                _STK1Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK2Code
        {
            get => _STK2Code;
            set
            {
                if (Equals(STK2Code, value))
                {
                    return;
                }
                _STK2Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK2Pct
        {
            get => _STK2Pct;
            set
            {
                if (Equals(STK2Pct, value))
                {
                    return;
                }
                // Percentages are stored as given; the setter does no range check, so negative
                // values or values above 100 are accepted.
                _STK2Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK3Code
        {
            get => _STK3Code;
            set
            {
                if (Equals(STK3Code, value))
                {
                    return;
                }
                _STK3Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK3Pct
        {
            get => _STK3Pct;
            set
            {
                if (Equals(STK3Pct, value))
                {
                    return;
                }
                _STK3Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK4Code
        {
            get => _STK4Code;
            set
            {
                if (Equals(STK4Code, value))
                {
                    return;
                }
                // No link between a code and its percentage is enforced; each half of a pair
                // changes and notifies on its own.
                _STK4Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK4Pct
        {
            get => _STK4Pct;
            set
            {
                if (Equals(STK4Pct, value))
                {
                    return;
                }
                _STK4Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK5Code
        {
            get => _STK5Code;
            set
            {
                if (Equals(STK5Code, value))
                {
                    return;
                }
                _STK5Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK5Pct
        {
            get => _STK5Pct;
            set
            {
                if (Equals(STK5Pct, value))
                {
                    return;
                }
                _STK5Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK6Code
        {
            get => _STK6Code;
            set
            {
                if (Equals(STK6Code, value))
                {
                    return;
                }
                _STK6Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK6Pct
        {
            get => _STK6Pct;
            set
            {
                if (Equals(STK6Pct, value))
                {
                    return;
                }
                _STK6Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK7Code
        {
            get => _STK7Code;
            set
            {
                if (Equals(STK7Code, value))
                {
                    return;
                }
                _STK7Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK7Pct
        {
            get => _STK7Pct;
            set
            {
                if (Equals(STK7Pct, value))
                {
                    return;
                }
                _STK7Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK8Code
        {
            get => _STK8Code;
            set
            {
                if (Equals(STK8Code, value))
                {
                    return;
                }
                _STK8Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK8Pct
        {
            get => _STK8Pct;
            set
            {
                if (Equals(STK8Pct, value))
                {
                    return;
                }
                _STK8Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK9Code
        {
            get => _STK9Code;
            set
            {
                if (Equals(STK9Code, value))
                {
                    return;
                }
                _STK9Code = value;
                OnPropertyChanged();
            }
        }

        public decimal STK9Pct
        {
            get => _STK9Pct;
            set
            {
                if (Equals(STK9Pct, value))
                {
                    return;
                }
                _STK9Pct = value;
                OnPropertyChanged();
            }
        }

        public int STK10Code
        {
            get => _STK10Code;
            set
            {
                if (Equals(STK10Code, value))
                {
                    return;
                }
                // The tenth pair is the last slot, and the row has no collection form, so code
                // that walks the pairs must name each property.
                _STK10Code = value;
                OnPropertyChanged();
            }
        }
        public decimal STK10Pct
        {
            get => _STK10Pct;
            set
            {
                if (Equals(STK10Pct, value))
                {
                    return;
                }
                _STK10Pct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raised synchronously on the setting thread, so handlers run before the setter returns.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter calls this with no arguments, and CallerMemberName supplies the caller's
        /// name. The null-conditional invoke makes a change with no subscribers a no-op.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string name = null, bool force = true)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
