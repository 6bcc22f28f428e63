/*
 * Contract for a market data client: connect with credentials and an account, subscribe or
 * unsubscribe symbols, and receive quotes through NewTick.
 */
using SYNEVEL.api.Helpers;
using System;
using System.Threading.Tasks;

namespace SYNEVEL.api.Interfaces
{
    public interface ICMCFix
    {
        bool FirstConnect { get; set; }

        Task<bool> Connect(string username, string password, string accountId);

        void Disconnect();

        void Subscribe(string symbol);

        void Unsubscribe(string symbol);

        event Action<Tick> NewTick;
    }
}
