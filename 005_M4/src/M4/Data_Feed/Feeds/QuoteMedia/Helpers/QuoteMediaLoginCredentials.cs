/*
 * Holds the web master id, web service password, enterprise token and primary location, raising a
 * property-changed notice on each real change. A new instance starts from the saved application
 * settings, and IsValid reports whether enough is present to connect.
 */
using System.ComponentModel;
using M4.Trading.Base.Helpers;

namespace M4.Data_Feed.Feeds.QuoteMedia.Helpers
{
    public class QuoteMediaLoginCredentials : LoginCredentials
    {
        private string _webMasterId;
        private string _webservicePassword;
        private string _enterpriseToken;
        private int _primaryLocation;

        /// <summary>
        /// Assigning an empty string is ignored and keeps the old value, while null is stored; the
        /// same rule holds for the password and the token.
        /// </summary>
        public string WebMasterId
        {
            get { return _webMasterId; }
            set
            {
                if (_webMasterId != value)
                {
                    if (value != string.Empty)
                    {
                        _webMasterId = value;
                        OnPropertyChanged("WebMasterId");
                    }
                }
            }
        }
        /// <summary>
        /// PasswordPropertyText asks a property grid to mask the value.
        /// </summary>
        [PasswordPropertyText(true)]
        public string WebservicePassword
        {
            get { return _webservicePassword; }
            set
            {
                if (_webservicePassword != value)
                {
                    if (value != string.Empty)
                    {
                        _webservicePassword = value;
                        OnPropertyChanged("WebservicePassword");
                    }
                }
            }
        }

        /// <summary>
        /// Browsable(false) hides it from property grids; QuoteMediaApi.Connect treats 0 as the
        /// east server and any other value as the west.
        /// </summary>
        [Browsable(false)]
        public int PrimaryLocation
        {
            get { return _primaryLocation; }
            set
            {
                if (_primaryLocation != value)
                {
                    _primaryLocation = value;
                    OnPropertyChanged("PrimaryLocation");
                }
            }
        }

        public string EnterpriseToken
        {
            get { return _enterpriseToken; }
            set
            {
                if (_enterpriseToken != value)
                {
                    if (value != string.Empty)
                    {
                        _enterpriseToken = value;
                        OnPropertyChanged("EnterpriseToken");
                    }
                }
            }
        }

        /// <summary>
        /// Default CredentialsHelper constructor
        /// </summary>
        public QuoteMediaLoginCredentials()
        {           
            WebMasterId = Properties.QuoteMediaSettings.Default.WebMasterId;
            WebservicePassword = Properties.QuoteMediaSettings.Default.WebservicePassword;
            EnterpriseToken = Properties.QuoteMediaSettings.Default.EnterpriseToken;
            PrimaryLocation = Properties.QuoteMediaSettings.Default.PrimaryLocation;
            
        }

        /// <summary>
        /// &amp;&amp; binds before ||, so this is true when both the id and the password are
        /// non-blank, or when the token alone is non-blank; for example, an id with a blank
        /// password is still valid if a token is set.
        /// </summary>
        [Browsable(false)]
        public override bool IsValid => !string.IsNullOrWhiteSpace(WebMasterId) && !string.IsNullOrWhiteSpace(WebservicePassword) || !string.IsNullOrWhiteSpace(EnterpriseToken);
    }
}
