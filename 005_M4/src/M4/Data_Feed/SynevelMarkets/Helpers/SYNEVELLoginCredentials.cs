/*
 * Holds the three values the login form edits. Each setter raises PropertyChanged through the base
 * class only when the value really changes, so assigning the same value again causes no refresh of
 * a bound grid.
 */
using System.ComponentModel;
using M4.Trading.Base.Helpers;

namespace M4.Data_Feed.SynevelMarkets.Helpers
{
    /// <summary>
    /// Login, password and account of the SYNEVEL FIX connection, edited in the login control.
    /// </summary>
    public class SYNEVELLoginCredentials : LoginCredentials
    {
        private string _login;
        private string _password;
        private string _accountId;

        public string Login
        {
            get { return _login; }
            set
            {
                // Strings compare by value, so assigning equal text, or null over null, raises no
                // event.
                if (_login != value)
                {
                    _login = value;
                    OnPropertyChanged("Login");
                }
            }
        }

        /// <summary>
        /// PasswordPropertyText makes a property grid mask this value instead of showing it as
        /// text.
        /// </summary>
        [PasswordPropertyText(true)]
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    OnPropertyChanged("Password");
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
    }
}
