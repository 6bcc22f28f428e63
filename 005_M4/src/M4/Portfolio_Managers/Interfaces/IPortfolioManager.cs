using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using M4.Portfolio_Managers.Models;
using M4.Trading.Base.Helpers;

namespace M4.Portfolio_Managers.Interfaces
{
    /// <summary>
    /// A back office that holds client accounts and their positions (Talnetor, Interactive Brokers).
    /// The trading manager connects it, the import dialog lists its accounts and their positions.
    /// </summary>
    public interface IPortfolioManager
    {
        string Name { get; }

        string CustodianName { get; }

        bool IsConnected { get; }

        ILoginCredentials Credentials { get; set; }

        Image BrokerSmallLogo { get; }

        Image BrokerLargeLogo { get; }

        event Action<IPortfolioManager, string> NewErrorPortfolio;

        void Connect();

        void Disconnect();

        Task<List<AccountInfo>> GetAccountsInfoAsync();

        Task<List<Trading.Base.Entries.PositionInfo>> GetPositionInfoAsync(string accountNumber);
    }
}
