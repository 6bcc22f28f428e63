/*
 * Wraps an ITalnetor client, built by TalnetorFactory, as an IPortfolioManager for the Talnetor
 * service. Credentials start from user settings. Connect hands the URL, login and password to the
 * client and saves them back. It then loads a cached asset list from a JSON file in My Documents
 * and fetches the investor accounts. Status and failure messages go out through NewErrorPortfolio
 * instead of thrown exceptions. The remaining methods pass calls through to the client, some
 * copying the results into new lists or mapping positions to PositionInfo.
 */
using AccountInfo = M4.Portfolio_Managers.Models.AccountInfo;
using M4.Portfolio_Managers.Interfaces;
using M4.Portfolio_Managers.Models;
using System;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using M4.Properties;
using System.IO;
using IBApi;
using M4.Trading.Base.Entries;
using System.Collections.Generic;
using M4.Data_Feed.Talnetor.Helpers;
using M4.Trading.Base.Helpers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Talnetor.Api.Interfaces;
using Talnetor.Api.Factory;
using Talnetor.Api.Models;
using System.Linq;
namespace M4.Data_Feed.Talnetor
{
    public class TalnetorApi : IPortfolioManager
    {
        #region Field

        /// <summary>
        /// Talnetor is manager name</summary>
        private const string _name = "Talnetor";
        /// <summary>
        /// Interface to Talnetor 
        /// </summary>
        private readonly ITalnetor _talnetor;

        /// <summary>
        /// Built from user settings when this object is created. The Credentials setter never
        /// stores null, and it only accepts a TalnetorLoginCredentials instance.
        /// </summary>
        private TalnetorLoginCredentials _credentials = new TalnetorLoginCredentials();
        #endregion
        #region Constructor
     

        public TalnetorApi() 
        {         
            // The client is created here but not connected; its Url is assigned at each Connect
            // from the current credentials.
            _talnetor = TalnetorFactory.Build();
        }

        #endregion

        #region Event
        /// <summary>
        /// Connect invokes this event directly for both status and error text, so a handler must be
        /// attached before Connect is called.
        /// </summary>
        public event Action<IPortfolioManager, string> NewErrorPortfolio;
                
        #endregion

        #region Properties
        /// <summary> This property name of manager.</summary>
        public string Name => _name;
        /// <summary> This property name of custodian.</summary>
        public string CustodianName => _name;
        /// <summary> This property broker small image.</summary>
        public System.Drawing.Image BrokerSmallLogo => Properties.Resources.talnetor;
        /// <summary> This property broker big image.</summary>
        public System.Drawing.Image BrokerLargeLogo => Properties.Resources.talnetorLargeLogo;
        /// <summary> This property is credentionals.</summary>
        public ILoginCredentials Credentials
        {
            get
            {
                // Rebuilds the credentials from user settings when the field is null, unprotecting
                // the stored password on the way.
                if (_credentials == null)
                {
                    _credentials = new TalnetorLoginCredentials
                    {
                        Login = TalnetorSettings.Default.Login,
                        Password = SettingsPassword.Unprotect(TalnetorSettings.Default.Password),
                        Url = TalnetorSettings.Default.Url
                    };
                }
                return _credentials;
            }
            set
            {
                // Ignores null, the same instance and any credentials type other than
                // TalnetorLoginCredentials, leaving the current ones in place.
                if (value != null && _credentials != value)
                {
                    if (value is TalnetorLoginCredentials current)
                    {
                        _credentials = current;
                    }
                }
            }
        }


        /// <summary>
        /// Boolean validator to talk if connected
        /// </summary>
        public bool IsConnected { get; private set; } = false;
        /// <summary>
        /// Stays null until Connect reaches the asset step. After that it holds the cached file's
        /// contents, or an empty list when there is no file.
        /// </summary>
        public List<Asset> Symbols { get; private set; }
        /// <summary>
        /// Null until a Connect call gets through to the account fetch.
        /// </summary>
        public List<InvestorAccount> InvestorAccounts { get; private set; }
        #endregion

        #region Connected Methods
        /// <summary>    
        /// This method connected to the Talnetor with login and password
        /// </summary>
        public async void Connect()
        {
            // Because Connect is async void, callers can't await it. Progress shows only through
            // IsConnected, Symbols, InvestorAccounts and the event. Any exception in these steps,
            // including from the file or the account fetch, is reported as a login failure
            // followed by the exception text.
            try
            {                      
                _talnetor.Url = _credentials.Url;
                // Whatever the client returns, the following steps still run, so the credentials
                // are saved and the connected message is sent even when the result is false.
                IsConnected = await _talnetor.Connect(_credentials.Login, _credentials.Password, default);
                SaveCredentials();
                NewErrorPortfolio.Invoke(this, "Talnetor was connected");
                // Assets come only from this local cache file, never from the client, and Symbols
                // becomes an empty list rather than null when the file is absent.
                if (File.Exists(Path.Combine(PathConstants.MyDocuments, "TalnetorAssets.json")))
                {
                    using (StreamReader file = File.OpenText(Path.Combine(PathConstants.MyDocuments, "TalnetorAssets.json")))
                    {
                        // Expects a JSON array of Asset. If the file holds JSON null, ToList
                        // throws and control falls to the catch.
                        Asset[] ibsymbols = (Asset[])new JsonSerializer().Deserialize(file, typeof(Asset[]));
                        Symbols = ibsymbols.ToList();
                    }
                }
                else
                {
                    Symbols = new List<Asset>();
                }
                // The accounts are fetched last, so IsConnected and Symbols are already set if
                // this call fails.
                InvestorAccounts = await GetInvestorAccountsInfoAsync();

            }
            catch (Exception error)
            {
                NewErrorPortfolio.Invoke(this, "Can't connect to the Talnetor. Check that your login and password are correct");
                NewErrorPortfolio.Invoke(this, error.ToString());
            }
        }
        /// <summary>
        /// This method Saved Credentials
        /// </summary>
        protected virtual void SaveCredentials()
        {
            // Copies all three values to user settings (the password protected) and saves them, so
            // the next session starts from the last login used.
            var credentialsData = TalnetorSettings.Default;
            credentialsData.Login = _credentials.Login;
            credentialsData.Password = SettingsPassword.Protect(_credentials.Password);
            credentialsData.Url = _credentials.Url;
            credentialsData.Save();
        }

        /// <summary>
        /// This method disconneted to the Talnetor
        /// </summary>
        public void Disconnect()
        {
            // IsConnected is cleared only after the client call returns; if that call throws, the
            // flag stays true.
            _talnetor.Disconnect();
            this.IsConnected = false;
        }

        #endregion

        #region Talnetor methods

        public async Task<FileResult> SendFile(string filePath, string fileName)
        {
            // Like the other Talnetor methods below, this passes a default cancellation token, so
            // callers can't cancel the request.
            return await _talnetor.SendFileAsync(filePath, fileName, default);

        }
        /// <summary>
        /// This methods returns assets
        /// </summary>
        public async Task<List<Asset>> GetAssets(string symbol)
        {
            return await _talnetor.GetAssetsAsync(symbol, default);
        }

        /// <summary>
        /// This method returns Asset Prices
        /// </summary>
        public async Task<List<AssetPrice>> GetAssetPrices(DateTime initialDate, DateTime finalDate, string assetId)
        {
            // Copies the client's result into a new list, so the caller owns the returned list.
            List<AssetPrice> assetPrices = new List<AssetPrice>();
            foreach (var asset in await _talnetor.GetAssetPricesAsync(initialDate, finalDate, assetId, default))
            {
                assetPrices.Add(asset);
            }
            return assetPrices;
        }

        /// <summary>
        ///This method Create asset price async
        /// </summary>
        public async Task<AssetPrice> CreateAssetPriceAsync(AssetPrice assetPrice)
        {
            // Passes the price straight to the client and returns the price object the client
            // gives back.
            return await _talnetor.CreateAssePricetAsync(assetPrice, default);
        }

        public async Task<DeleteResult> DeleteAssetPriceAsync(string assetId, string date)
        {
            // The date is passed on as the given string; this method does no parsing or checking
            // of it.
            return await _talnetor.DeleteAssetPriceAsync(assetId, date, default);
        }

        /// <summary>
        /// Get asset orders
        /// </summary>
        public async Task<List<global::Talnetor.Api.Models.AssetOrder>> GetAssetOrders(DateTime initialDate, DateTime finalDate)
        {
            // The date range goes to the client unchanged; this method neither checks nor reorders
            // the two dates.
            return await _talnetor.GetAssetOrdersAsync(initialDate, finalDate, default);
        }

        public async Task<global::Talnetor.Api.Models.AssetOrder> CreateAssetOrderAsync(global::Talnetor.Api.Models.AssetOrder assetOrder)
        {
            return await _talnetor.CreateAsseOrderAsync(assetOrder, default);
        }

        public async Task<List<CurrencyOfTalnetor>> GetCurrencies()
        {
            return await _talnetor.GetCurrenciesAsync(default);
        }

        public async Task<MetaData> GetMetaData()
        {
            return await _talnetor.GetMetaData(default);
        }

        /// <summary>
        /// This method downland all first AccountsInfo
        /// </summary>   
        public async Task<List<AccountInfo>> GetAccountsInfoAsync()
        {
            List<AccountInfo> list = new List<AccountInfo>();
            // Maps each investor to an AccountInfo with the nickname, the id as text and the
            // currency, keeping the client's order.
            foreach (var investor in await _talnetor.GetInvestorsAsync(null, default))
            {
                list.Add(new AccountInfo(investor.Nickname, investor.Id.ToString(), investor.Currency));
            }                  
            return list;
        }

        public async Task<List<Investor>> GetInvestorsInfoAsync()
        {
            // Returns the client's investor list itself, while GetAccountsInfoAsync maps the same
            // call to AccountInfo.
            return await _talnetor.GetInvestorsAsync(null, default);            
        }

        public async Task<List<InvestorAccount>> GetInvestorAccountsInfoAsync()
        {
            List<InvestorAccount> list = new List<InvestorAccount>();
            // Fills InvestorAccounts during Connect; both filters are passed as null, and each
            // item is copied into a new list.
            foreach (var investorAccount in await _talnetor.GetInvestorAccountsAsync(null, null, default))
            {
                list.Add(investorAccount);
            }
            return list;
        }

        /// <summary>
        /// This method return list transactions info async
        /// </summary>
        public async Task<List<Transaction>> GetTransactionInfoAsync(DateTime initialDate, DateTime Finaldate)
        {
            return await _talnetor.GetTransactionsAsync(initialDate, Finaldate, default);
        }

        /// <summary>
        ///This method Create transaction info async
        /// </summary>
        public async Task<Transaction> CreateTransactionInfoAsync(Transaction transaction)
        {
            // Returns the transaction object the client gives back after creating it.
            return await _talnetor.CreateTransactionAsync(transaction, default);
        }

        /// <summary>
        /// This method Delete transaction info async
        /// </summary>
        public async Task<DeleteResult> DeleteTransactionInfoAsync(string transactionId)
        {
            return await _talnetor.DeleteTransactionAsync(transactionId, default);
        }

        public async Task<Asset> CreateAssetAsync(Asset asset)
        {
            return await _talnetor.CreateAssetAsync(asset, default);
        }

        public async Task<List<MissingPrice>> GetMissingPricesAsync()
        {
            // Takes no filter, so whatever the client reports as missing is returned in full.
            return await _talnetor.GetMissingPricesAsync(default);
        }

        public async Task<List<PositionPortfolioHoldings>> GetPortfolioPositionsAsync(DateTime startdate, DateTime endDate, string Accountnumber)
        {
            // Unlike GetPositionInfoAsync, this passes the caller's dates and returns the client's
            // holdings without mapping.
            return await _talnetor.GetPortfolioPositionsHoldingsAsync(startdate,endDate,Accountnumber, default);

        }

        /// <summary>
        /// This method download PositionInfo async
        /// </summary>
        public async Task<List<PositionInfo>> GetPositionInfoAsync(string Accountnumber)
        {
            List<PositionInfo> list = new List<PositionInfo>();

            // Uses the current time as both start and end, so the result is a snapshot at the
            // moment of the call.
            List<global::Talnetor.Api.Models.Position> investorAccounts = await _talnetor.GetPortfolioPositionsAsync(DateTime.Now, DateTime.Now, Accountnumber, default);

            foreach (var item in investorAccounts)
            {
                // The currency symbol is upper-cased for the contract, and the asset class group
                // is stored in the Exchange field.
                var contract = new Contract()
                {
                    Currency = item.CurrencySymbol.ToString().ToUpper(),
                    Exchange = item.AssetClassGroup
                };
                // AvgFillPrice is filled from the position's market price, and both numbers are
                // cast to decimal. For example, a position of 10 at a market price of 25.5 gives
                // Quantity 10 and AvgFillPrice 25.5.
                PositionInfo info = new PositionInfo()
                {
                    Symbol = item.Symbol,
                    Quantity = (decimal)item.Quantity,
                    AvgFillPrice = (decimal)item.MarketPrice,
                    Description = item.SecurityDescription,
                    Contract = contract
                };
                list.Add(info);
            }

            return list;
        }
        #endregion
    }
}
