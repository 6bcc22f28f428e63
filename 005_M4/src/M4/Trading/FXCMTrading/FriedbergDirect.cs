/*
 * Exposes one shared broker and data-feed object whose login details live in application settings.
 * Callers reach it through Instance. The Credentials getter builds a credentials object from
 * stored settings on first read, and the setter can replace it. SaveCredentials writes the held
 * object back and persists the settings, so it depends on Credentials having been read or set
 * first.
 */
#region Using Directives

using M4.Trading.FXCMTrading.Helpers;
using System.Drawing;
using M4.Trading.Base;
using M4.Trading.Base.Helpers;
using Newtonsoft.Json;
using System.Net.Http;

#endregion

namespace M4.Trading.FXCMTrading
{
    public class FriedbergDirect : FXCMDataFeed, ITradingBroker
    {
        #region Private Members
        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static FriedbergDirect _instance;
        private FXCMLoginCredentials _credentials;
        #endregion

        #region Public Properties

        public override string FeedKey
        {
            get { return "Friedberg Direct"; }
        }

        public override Image MiniLogo
        {
            get { return Properties.Resources.friedbergdirect; }
        }
        public override int Order
        {
            get { return 110; }
        }

        string ITradingBroker.BrokerName
        {
            get { return BrokerKeys.FXCM1; }
        }

        #endregion
        public override Image BrokerSmallLogo
        {
            get { return Properties.Resources.friedbergdirect; }
        }

        public override Image BrokerLargeLogo
        {
            get { return Properties.Resources.friedbergdirect_LargeLogo; }
        }

        public override string SignUpUrl
        {
            get { return ""; }
        }

        public override ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    // The FXCMLoginCredentials constructor first loads FXCMSettings values, then
                    // this initializer overwrites them. Because those setters skip empty strings,
                    // an empty stored broker UserName leaves the FXCMSettings login in place.
                    _credentials = new FXCMLoginCredentials
                    {
                        Login = Properties.FXCMTradingBrokerSettings.Default.UserName,
                        Password = Properties.FXCMTradingBrokerSettings.Default.Password
                    };
                }
                return _credentials;
            }
            set
            {

                // Only a non-null FXCMLoginCredentials that is a different object is taken; any
                // other value is silently ignored.
                if (value != null && _credentials != value)
                {
                    if (value is FXCMLoginCredentials)
                    {
                        _credentials = value as FXCMLoginCredentials;
                    }
                }
            }
        }

        public static FriedbergDirect Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FriedbergDirect();
                }
                return _instance;
            }
        }

        protected override void SaveCredentials()
        {
            // Reads _credentials directly, so it must already have been filled by the Credentials
            // getter or setter.
            Properties.FXCMTradingBrokerSettings.Default.UserName = _credentials.Login;
            Properties.FXCMTradingBrokerSettings.Default.Password = _credentials.Password;
            Properties.FXCMTradingBrokerSettings.Default.Save();
            // Clears the inherited Disposed flag once the settings are saved.
            Disposed = false;
        }
    }
}
