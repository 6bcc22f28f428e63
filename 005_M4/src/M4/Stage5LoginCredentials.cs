/*
 * Holds the login data for the Stage5 broker and chooses the server endpoint from the selected
 * account mode. Port, user name and password are stored values that raise a property-change notice
 * only when the value actually changes. Host and UUID are read-only and come from the live or test
 * entries of Stage5Settings, depending on AccountType. IsValid wraps Validate and turns its
 * exceptions into false.
 */
using M4.Trading.Base.Helpers;
using System;
using System.ComponentModel;

namespace M4
{
    /// <summary>
    /// Chooses which pair of settings (live or test) Host and UUID read from. DEMO is the default,
    /// so new credentials start in test mode.
    /// </summary>
    public enum AccountMode
    {
        DEMO,
        PROD
    }

    #region LoginCredentials
    public class Stage5LoginCredentials : LoginCredentials, IGainLoginCredentials
    {
        int _port { get; set; }
        string _username { get; set; }
        string _password { get; set; }

        /// <summary>
        /// Port, Host and UUID are hidden from property-grid editing; only Username, Password and
        /// AccountType are shown.
        /// </summary>
        [Browsable(false)]
        public int Port
        {
            get { return _port; }
            set
            {
                if (_port != value)
                {
                    _port = value;
                    OnPropertyChanged("Port");
                }
            }
        }
        [Browsable(false)]
        public string Host
        {
            // Any mode other than PROD, including DEMO, resolves to the test host.
            get
            {
                if (_accountType == AccountMode.PROD)
                    return M4.Properties.Stage5Settings.Default.LiveHost;

                return M4.Properties.Stage5Settings.Default.TestHost;
            }
        }

        [Browsable(false)]
        public string UUID
        {
            get
            {
                if (_accountType == AccountMode.PROD)
                    return M4.Properties.Stage5Settings.Default.LiveUUID;

                return M4.Properties.Stage5Settings.Default.TestUUID;
            }          
        }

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

        AccountMode _accountType;
        [DisplayName("Account Type")]
        public AccountMode AccountType
        {
            get { return _accountType; }
            set
            {
                // Host and UUID are derived from the mode, so their change notices are raised here
                // as well; otherwise a bound view would keep showing the old endpoint.
                if (_accountType != value)
                {
                    _accountType = value;
                    OnPropertyChanged("AccountType");
                    OnPropertyChanged("UUID");
                    OnPropertyChanged("Host");
                }
            }
        }

        public override bool IsValid
        {
            get 
            {
                // Validate signals failure only by throwing, so any exception becomes false here.
                try
                {
                    return this.Validate();
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and throw at the first failure, naming the failing member:
        /// the port must be positive, and host, UUID, user name and password must not be blank. For
        /// example, Port 0 together with an empty password throws ArgumentException for Port, and
        /// the password check is never reached.
        /// </summary>
        public bool Validate()
        {
            if (Port <= 0) throw new ArgumentException("Port");
            if (string.IsNullOrWhiteSpace(Host)) throw new ArgumentNullException("Host");
            if (string.IsNullOrWhiteSpace(UUID)) throw new ArgumentNullException("UUID");
            if (string.IsNullOrWhiteSpace(Username)) throw new ArgumentNullException("Username");
            if (string.IsNullOrWhiteSpace(Password)) throw new ArgumentNullException("Password");

            return true;
        }
    }
    #endregion
}
