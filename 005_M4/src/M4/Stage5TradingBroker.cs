/*
 * Provides a Stage 5 branded Gain Capital broker and data feed built on GainCapitalDataFeed, with
 * its key, name, logos and sort order exposed through explicit IDataFeed and ITradingBroker
 * members. The Credentials getter lazily creates Stage5LoginCredentials from Stage5Settings,
 * unprotecting the stored password, and caches them. The setter accepts only that credential type.
 * SaveCredentials persists the cached user name and protected password, which requires the
 * credentials to exist already.
 */
using M4.Trading.GainCapitalTrading.Helpers;

namespace M4
{
    using M4.Trading.Base;
    using M4.Trading.Base.Helpers;
    using System.Drawing;

    public class Stage5TradingBroker : GainCapitalDataFeed, IDataFeed, ITradingBroker
    {
        /// <summary>
        /// Populated lazily by the getter or replaced through the setter, and read by
        /// SaveCredentials.
        /// </summary>
        Stage5LoginCredentials _credentials;
        #region IDataFeed
        static Stage5TradingBroker _instance;

        #region IDataFeed

        string IDataFeed.FeedKey
        {
            get { return "Stage 5 Trading"; }
        }

        Image IDataFeed.MiniLogo
        {
            get { return M4.Properties.Resources.stage5; }
        }
        #endregion
        int IDataFeed.Order
        {
            get { return 100; }
        }

        #endregion

        #region ITradingBroker

        string ITradingBroker.BrokerName
        {
            get { return BrokerKeys.Stage5; }
        }

        Image ITradingBroker.BrokerSmallLogo
        {
            get { return M4.Properties.Resources.stage5; }
        }
        Image ITradingBroker.BrokerLargeLogo
        {
            get { return M4.Properties.Resources.stage5_large; }
        }
        #endregion


        public override ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    // Only port, user name and password come from Stage5Settings. Any other
                    // properties keep the values Stage5LoginCredentials gives them on
                    // construction.
                    _credentials = new Stage5LoginCredentials()
                    {
                        Port = M4.Properties.Stage5Settings.Default.Port,
                        Username = M4.Properties.Stage5Settings.Default.UserName,
                        Password = M4.Properties.SettingsPassword.Unprotect(M4.Properties.Stage5Settings.Default.Password),
                    };
                }
                return _credentials;
            }
            set
            {
                // Null and the currently held object are skipped. Other credential types are
                // reported through NotifyError instead of being stored.
                if (value != null && _credentials != value)
                {
                    if(value is Stage5LoginCredentials lc)
                    {
                        _credentials = lc;
                    }
                    else
                    {
                        NotifyError("Invalid login credentials.");
                    }
                }
            }
        }
        public static Stage5TradingBroker Instance
        {
            get
            {
                // Lazily creates one shared object that every later read returns.
                if (_instance == null)
                {
                    _instance = new Stage5TradingBroker();
                }
                return _instance;
            }
        }
        public Stage5TradingBroker()
        {
        }

        protected override void SaveCredentials()
        {
            // Only the user name and the protected password are saved. The port setting is left as
            // it is.
            M4.Properties.Stage5Settings.Default.UserName = _credentials.Username;
            M4.Properties.Stage5Settings.Default.Password = M4.Properties.SettingsPassword.Protect(_credentials.Password);
            M4.Properties.Stage5Settings.Default.Save();
        }

    }
}
