/*
 * Holds the Talnetor login, password and URL, loading them from user settings when constructed and
 * writing each accepted change straight back to those settings. The password is kept in plain text
 * in its field but stored through SettingsPassword.Protect. Each setter ignores an unchanged value
 * and the empty string, so a saved value can't be cleared to empty through these properties.
 */
using M4.Properties;
using M4.Trading.Base.Helpers;
using System.ComponentModel;
using System.Drawing.Design;

namespace M4.Data_Feed.Talnetor.Helpers
{
    /// <summary>
    /// Login credentials for Talnetor
    /// </summary>
    internal class TalnetorLoginCredentials : LoginCredentials
    {
        #region Properties

        public string Login
        {
            get => _login;
            set
            {
                // Rejects an unchanged or empty value; otherwise it updates the field, persists
                // the settings and then raises the change notification.
                if ((_login != value) && value != string.Empty)
                {
                    _login = value;
                    TalnetorSettings.Default.Login = value;
                    TalnetorSettings.Default.Save();
                    OnPropertyChanged(nameof(Login));
                }
            }
        }

        [PasswordPropertyText(true)]
        public string Password
        {
            get => _password;
            set
            {
                if ((_password != value) && value != string.Empty)
                {
                    _password = value;
                    // Only the protected form reaches the settings; the field keeps the plain
                    // text, which the getter returns.
                    TalnetorSettings.Default.Password = SettingsPassword.Protect(value);
                    TalnetorSettings.Default.Save();
                    OnPropertyChanged(nameof(Password));
                }
            }
        }


        public string Url
        {
            get => _url;
            set
            {
                if ((_url != value) && value != string.Empty)
                {
                    _url = value;
                    TalnetorSettings.Default.Url = value;
                    TalnetorSettings.Default.Save();
                    OnPropertyChanged(nameof(Url));
                }
            }
        }
        #endregion

        #region Fields
        private string _login;
        private string _password;
        private string _url;
        #endregion

        #region Constructors

        /// <summary> Constructor</summary>
        public TalnetorLoginCredentials()
        {
            // Each assignment runs through its setter, so a non-empty value read here is saved
            // back and notified. The stored password is unprotected first because the settings
            // hold it protected.
            Login = TalnetorSettings.Default.Login;
            Password = SettingsPassword.Unprotect(TalnetorSettings.Default.Password);
            Url = TalnetorSettings.Default.Url;
        }

        #endregion
        /// <summary>
        /// Url plays no part here: a blank login or a blank password alone makes the credentials
        /// invalid.
        /// </summary>
        [Browsable(false)]
        public override bool IsValid => !string.IsNullOrWhiteSpace(Login) && !string.IsNullOrWhiteSpace(Password);
    }
}
