/*
 * Keeps a login and password that raise change notifications, and counts them as valid only when
 * both contain non-whitespace text.
 */
using System.ComponentModel;
using M4.Trading.Base.Helpers;

namespace M4.Trading.FXCMTrading.Helpers
{
    internal class FXCMLoginCredentials : LoginCredentials
    {
        #region members

        private string _login;
        private string _password;

        #endregion

        public FXCMLoginCredentials()
        {
            // Seeds both values from FXCMSettings; a caller's object initializer may overwrite
            // them afterwards.
            Login = Properties.FXCMSettings.Default.UserName;
            Password = Properties.FXCMSettings.Default.Password;
        }
        public string Login
        {
            get { return _login; }
            set
            {
                // An equal value or an empty string is ignored and raises no event, but null and
                // whitespace-only values are stored.
                if (_login != value && value != string.Empty)
                {
                    _login = value;
                    OnPropertyChanged("Login");
                }
            }
        }

        [PasswordPropertyText(true)]
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value && value != string.Empty)
                {
                    _password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Hidden from property grids. A value such as three spaces passes the setter yet fails
        /// this check.
        /// </summary>
        [Browsable(false)]
        public override bool IsValid => !string.IsNullOrWhiteSpace(Login) &&
                                        !string.IsNullOrWhiteSpace(Password);
    }
}
