/*
 * Interactive Brokers data feed and trading broker under the BrokerKeys.HalifaxIB key, reusing
 * InteractiveBrokerDataFeed and adding its own feed key, logos, feed order and stored connection
 * settings. Credentials are read lazily from HalifaxIBSettings IP and Port, and SaveCredentials
 * writes them back. A static Instance property creates one shared object on first access.
 */
using M4.Data_Feed.InteractiveBroker;
using M4.Properties;
using M4.Trading.Base;
using M4.Trading.Base.Helpers;
using System.Drawing;

namespace M4
{
    public class HalifaxIBTradingBroker : InteractiveBrokerDataFeed, IDataFeed, M4.Trading.Base.ITradingBroker
    {
        #region INetBroker

        M4.Trading.IBTrading.Helpers.IBLoginCredentials _credentials;

        string ITradingBroker.BrokerName { get { return BrokerKeys.HalifaxIB; } }

        Image ITradingBroker.BrokerSmallLogo { get { return M4.Properties.Resources.Halifax_America_IB_SmalLogo; } }

        Image ITradingBroker.BrokerLargeLogo { get { return M4.Properties.Resources.Halifax_America_IB_BigLogo; } }

        /// <summary>
        /// The getter builds credentials from the saved settings on first read. The setter ignores
        /// null and the current object; any other type that is not IBLoginCredentials keeps the
        /// current credentials and reports an error instead.
        /// </summary>
        public override ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    _credentials = new M4.Trading.IBTrading.Helpers.IBLoginCredentials()
                    {
                        IP = HalifaxIBSettings.Default.IP,
                        Port = HalifaxIBSettings.Default.Port
                    };
                }
                return _credentials;
            }
            set
            {
                if (value != null && (object)_credentials != (object)value)
                {
                    M4.Trading.IBTrading.Helpers.IBLoginCredentials credentials = value as M4.Trading.IBTrading.Helpers.IBLoginCredentials;
                    if (credentials != null)
                    {
                        _credentials = credentials;
                    }
                    else
                    {
                        NotifyError("Invalid login credentials.");
                        return;
                    }
                }
            }
        }

        string IDataFeed.FeedKey { get { return "Halifax America IB"; } }

        Image IDataFeed.MiniLogo { get { return M4.Properties.Resources.Halifax_America_IB_SmalLogo; } }

        int IDataFeed.Order { get { return 100; } }

        #endregion

        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        static HalifaxIBTradingBroker _instance; public static HalifaxIBTradingBroker Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new HalifaxIBTradingBroker();

                return _instance;
            }
        }

        /// <summary>
        /// Save credentials to the permanent store.
        /// </summary>
        protected override void SaveCredentials()
        {
            HalifaxIBSettings.Default.IP = _credentials.IP;
            HalifaxIBSettings.Default.Port = _credentials.Port;
            HalifaxIBSettings.Default.Save();
        }
    }
}
