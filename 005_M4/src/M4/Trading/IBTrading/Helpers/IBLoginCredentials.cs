/*
 * Holds the IP and port to connect to, raising a change notification only when a value really
 * changes. IsValid needs a non-blank IP and a port above zero, and both start unset (null and 0),
 * so a new instance is invalid.
 */
using M4.Trading.Base.Helpers;

namespace M4.Trading.IBTrading.Helpers
{
    /// <summary>
    /// Address of the IB workstation or gateway, edited in the login control.
    /// </summary>
    public class IBLoginCredentials : LoginCredentials
    {
        private string _iP;
        private int _port;

        public string IP
        {
            get { return _iP; }
            set
            {
                if (_iP != value)
                {
                    _iP = value;
                    OnPropertyChanged("IP");
                }
            }
        }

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

        public override bool IsValid
        {
            get { return !string.IsNullOrWhiteSpace(IP) && Port > 0; }
        }
    }
}
