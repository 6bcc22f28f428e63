using System.ComponentModel;
using M4.Trading.Base.Helpers;

namespace M4.Data_Feed.Feeds.TDAmeritrade.Helpers
{
    /// <summary>
    /// User and password of the TD Ameritrade account, edited in the login control.
    /// </summary>
    public class TDALoginCredentials : LoginCredentials
    {
        private string _username;
        private string _password;

        public string Username
        {
            get { return _username; }
            set
            {
                if (_username != value)
                {
                    _username = value;
                    OnPropertyChanged("Username");
                }
            }
        }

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

        public override bool IsValid
        {
            get { return !string.IsNullOrWhiteSpace(Username) && !string.IsNullOrWhiteSpace(Password); }
        }

        /// <summary>
        /// Same as IsValid: a login needs both the user and the password.
        /// </summary>
        public bool Validate()
        {
            return IsValid;
        }
    }
}
