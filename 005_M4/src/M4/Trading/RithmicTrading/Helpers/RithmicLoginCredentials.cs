/*
 * Holds the user, password and connect point for a login, and sets a Changed flag whenever any of
 * them is assigned a different value.
 */
using M4.Trading.Base.Helpers;
using System.ComponentModel;

namespace M4.Trading.RithmicTrading.Helpers
{
    public class RithmicLoginCredentials : ILoginCredentials
    {
        private string _userId;
        private string _password;
        private int? _connectPointId;

        public string User
        {
            get { return _userId; }
            set
            {
                // Assigning the value already held leaves Changed untouched.
                if (_userId != value)
                {
                    _userId = value;
                    Changed = true;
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
                    Changed = true;
                }
            }
        }

        public int? ConnectPointId
        {
            get { return _connectPointId; }
            set
            {
                if (_connectPointId != value)
                {
                    _connectPointId = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// The setters only ever set this to true; nothing in this class clears it.
        /// </summary>
        [Browsable(false)]
        public bool Changed { get; set; }

        /// <summary>
        /// A null, empty or whitespace-only user or password counts as missing, and so does a
        /// connect point with no value.
        /// </summary>
        [Browsable(false)]
        public bool IsValid => !string.IsNullOrWhiteSpace(User) && !string.IsNullOrWhiteSpace(Password) && ConnectPointId.HasValue;
    }
}
