/*
 * Declares the client contract for a remote service: a settable Url, Connect and Disconnect, and
 * methods that read, create or delete contacts, advisors, assets, prices, orders, currencies,
 * transactions, investors, accounts and positions. Every Task-returning method takes a
 * CancellationToken so callers can abandon a pending request. GetCountries, GetCalendarCodes and
 * Disconnect are the only synchronous members.
 */
using Talnetor.Api.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talnetor.Api.Interfaces
{
    public interface ITalnetor
    {
        string Url { get; set;  }

        Task<FileResult> SendFileAsync(string filePath, string fileName, CancellationToken cancellationToken);

        Task<List<Contact>> GetContactsAsync(CancellationToken cancellationToken);

        Task<List<Advisor>> GetAdvisorsAsync(CancellationToken cancellationToken);
        
        Task<List<Asset>> GetAssetsAsync(string symbol, CancellationToken cancellationToken);
        
        Task<Asset> CreateAssetAsync(Asset asset, CancellationToken cancellationToken);

        Task<List<AssetPrice>> GetAssetPricesAsync(DateTime startDate, DateTime endDate, string assetId, CancellationToken cancellationToken);

        Task<AssetPrice> CreateAssePricetAsync(AssetPrice assetPrice, CancellationToken cancellationToken);

        /// <summary>
        /// The price date comes in as a string, unlike the DateTime range parameters of the query
        /// methods, so callers supply its text form themselves.
        /// </summary>
        Task<DeleteResult> DeleteAssetPriceAsync(string AssetId, string date, CancellationToken cancellationToken);

        Task<AssetOrder> CreateAsseOrderAsync(AssetOrder assetOrder, CancellationToken cancellationToken);

        Task<List<AssetOrder>> GetAssetOrdersAsync(DateTime startDate, DateTime endDate,  CancellationToken cancellationToken);

        Task<List<CurrencyOfTalnetor>> GetCurrenciesAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Returns a Task despite lacking the Async suffix, so it must be awaited like the other
        /// calls.
        /// </summary>
        Task<MetaData> GetMetaData(CancellationToken cancellationToken);

        Task<List<Transaction>> GetTransactionsAsync(DateTime startDate, DateTime endDate, CancellationToken cancellationToken);
        
        Task<Transaction> CreateTransactionAsync(Transaction transaction, CancellationToken cancellationToken);

        Task<DeleteResult> DeleteTransactionAsync(string TransactionId, CancellationToken cancellationToken);
        
        /// <summary>
        /// Items are dynamic, so member access on the results is checked only at run time, not at
        /// compile time.
        /// </summary>
        Task<List<dynamic>> GetAssetPositionsAsync(DateTime date, string investorId, CancellationToken cancellationToken);

        Task<List<Investor>> GetInvestorsAsync(string investorId, CancellationToken cancellationToken);

        Task<Investor> CreateInvestorAsync(Investor investor, CancellationToken cancellationToken);
        
        Task<List<InvestorAccount>> GetInvestorAccountsAsync(string investorId, string investorAccountCode, CancellationToken cancellationToken);

        Task<List<Position>> GetPortfolioPositionsAsync(DateTime startDate, DateTime endDate, string investorId, CancellationToken cancellationToken);

        Task<List<PositionPortfolioHoldings>> GetPortfolioPositionsHoldingsAsync(DateTime startDate, DateTime endDate, string investorId, CancellationToken cancellationToken);

        /// <summary>
        /// Like GetAssetPositionsAsync, this yields dynamic items with no compile-time shape.
        /// </summary>
        Task<List<dynamic>> GetPortfolioEvolutionsAsync(DateTime startDate, DateTime endDate, string investorId, CancellationToken cancellationToken);
        
        Task<List<MissingPrice>> GetMissingPricesAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Reports the connection outcome as a bool that callers need to check before relying on
        /// later calls.
        /// </summary>
        Task<bool> Connect(string username, string password, CancellationToken cancellationToken);

        /// <summary>
        /// Synchronous and returns nothing, so there is no task to await or cancel.
        /// </summary>
        void Disconnect();

        List<string> GetCountries();
        
        List<string> GetCalendarCodes();
    }
}
