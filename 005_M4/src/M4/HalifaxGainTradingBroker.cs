/*
 * Provides a Halifax-branded Gain Capital broker and data feed. It takes feed behaviour from
 * GainCapitalDataFeed and reports its key, name, logos and sort order through explicit IDataFeed
 * and ITradingBroker members. On first read, credentials are built from
 * HalifaxGainCapitalSettings, with the stored password unprotected through SettingsPassword, and
 * then cached in a field. The setter replaces that field only with GainCapitalLoginCredentials.
 * SaveCredentials writes the user name and re-protected password from the cached field back to the
 * settings, so Credentials must have been read or set first.
 */
using M4.Trading.GainCapitalTrading.Helpers;

namespace M4
{
    using M4.Trading.Base;
    using M4.Trading.Base.Helpers;
    using System.Drawing;

    public class HalifaxGainTradingBroker : GainCapitalDataFeed, IDataFeed, ITradingBroker
    {
        /// <summary>
        /// Stays null until the Credentials getter first runs or the setter receives a
        /// GainCapitalLoginCredentials instance.
        /// </summary>
        GainCapitalLoginCredentials _credentials;
        #region IDataFeed
        static HalifaxGainTradingBroker _instance;

        #region IDataFeed

        string IDataFeed.FeedKey
        {
            get { return "Halifax America OEC"; }
        }

        Image IDataFeed.MiniLogo
        {
            get { return M4.Properties.Resources.Halifax_America_OEC_SmalLogo; }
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
            get { return BrokerKeys.HalifaxGainCapital; }
        }

        Image ITradingBroker.BrokerSmallLogo
        {
            get { return M4.Properties.Resources.Halifax_America_OEC_SmalLogo; }
        }
        Image ITradingBroker.BrokerLargeLogo
        {
            get { return M4.Properties.Resources.Halifax_America_OEC_BigLogo; }
        }
        #endregion


        public override ILoginCredentials Credentials
        {
            get
            {
                // Settings are read only once, so later edits to HalifaxGainCapitalSettings have
                // no effect here while this object is cached.
                if (_credentials == null)
                {
                    _credentials = new GainCapitalLoginCredentials()
                    {
                        Host = M4.Properties.HalifaxGainCapitalSettings.Default.Host,
                        Port = M4.Properties.HalifaxGainCapitalSettings.Default.Port,
                        Username = M4.Properties.HalifaxGainCapitalSettings.Default.UserName,
                        Password = M4.Properties.SettingsPassword.Unprotect(M4.Properties.HalifaxGainCapitalSettings.Default.Password),
                    };
                }
                return _credentials;
            }
            set
            {
                // A null value or the object already held is ignored. Any other ILoginCredentials
                // type raises an error and leaves the cached credentials unchanged.
                if (value != null && _credentials != value)
                {
                    if (value is GainCapitalLoginCredentials lc)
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
        public static HalifaxGainTradingBroker Instance
        {
            get
            {
                // The first access creates the shared object and every later read returns it.
                if (_instance == null)
                {
                    _instance = new HalifaxGainTradingBroker();
                }
                return _instance;
            }
        }
        public HalifaxGainTradingBroker()
        {
        }

        protected override void SaveCredentials()
        {
            // Only the user name and password are persisted. Host and Port keep whatever the
            // settings already hold. The password is protected so the getter's Unprotect can
            // restore it.
            M4.Properties.HalifaxGainCapitalSettings.Default.UserName = _credentials.Username;
            M4.Properties.HalifaxGainCapitalSettings.Default.Password = M4.Properties.SettingsPassword.Protect(_credentials.Password);
            M4.Properties.HalifaxGainCapitalSettings.Default.Save();
        }

    }
}
