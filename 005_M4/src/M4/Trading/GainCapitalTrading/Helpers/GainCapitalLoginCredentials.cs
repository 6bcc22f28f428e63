/*
 * Holds a host, port, UUID, user name and password. Each setter raises a change notification only
 * when the value really differs, so assigning the same value raises nothing. Port, Host and UUID
 * are hidden from property grids, and Password is shown masked. IsValid needs a positive port, a
 * non-blank host, a user name and a password; UUID is never checked.
 */
using System.ComponentModel;
using M4.Trading.Base.Helpers;

namespace M4.Trading.GainCapitalTrading.Helpers
{
    /// <summary>
    /// User and password of a GainCapital (OEC) account and the server it is reached at, edited in
    /// the login control.
    /// </summary>
    public class GainCapitalLoginCredentials : LoginCredentials, IGainLoginCredentials
    {
        /// <summary>
        /// Starts at 0, so IsValid stays false until a port is assigned.
        /// </summary>
        private int _port;
        private string _host = "127.0.0.1";
        private string _uUID = "";
        private string _username;
        private string _password;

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
            get { return _host; }
            set
            {
                if (_host != value)
                {
                    _host = value;
                    OnPropertyChanged("Host");
                }
            }
        }

        [Browsable(false)]
        public string UUID
        {
            get { return _uUID; }
            set
            {
                if (_uUID != value)
                {
                    _uUID = value;
                    OnPropertyChanged("UUID");
                }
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

        public override bool IsValid
        {
            // Whitespace-only strings count as missing. For example, Host "  " fails even when
            // Port is 8080 and both login fields are filled.
            get { return Port > 0 && !string.IsNullOrWhiteSpace(Host) && !string.IsNullOrWhiteSpace(Username) && !string.IsNullOrWhiteSpace(Password); }
        }
    }
}
