/*
 * Turns symbol text into exchange contracts using the OEC client's asynchronous symbol lookup.
 * ResolveAll sends a lookup through ResolveSymbol, which registers a ContractContext under the
 * lookup ID. It then polls that context until OnSymbolLookupReceived fills it in, the connection
 * closes, or about five seconds pass. Resolve checks the client's contract cache before falling
 * back to ResolveAll. Pending contexts are dropped on disconnect and on Dispose. HistoryContext
 * groups one history request with its subscription, the bars collected so far and a completion
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OEC.API;

namespace M4
{
    public class HistoryContext
    {
        public SymbolLookup.HistoryParameters Request;
        public Subscription Subscription;
        public List<CommonObjects.BarData> Bars = new List<CommonObjects.BarData>();
        public bool HistoryReceived;
        public Action<HistoryRequestAnswer> OnCompleted;
    }

    public class SymbolFinder : IDisposable
    {
        private readonly OECClient _api;

        // lookup request id ==> request context
        private readonly Dictionary<int, ContractContext> _responseActions;
        internal List<SymbolResolvingContext> Contexts = new List<SymbolResolvingContext>();

        public SymbolFinder(OECClient api)
        {
            _api = api;
            _responseActions = new Dictionary<int, ContractContext>();
            _api.OnDisconnected += OnDisconnected;
            _api.OnSymbolLookupReceived += OnSymbolLookupReceived;
        }

        private void OnSymbolLookupReceived(SymbolLookupCriteria symbolLookup, ContractList contracts)
        {
            // Answers whose ID has no pending context are ignored.
            if (!_responseActions.TryGetValue(symbolLookup.ID, out var ctx))
                return;

            _responseActions[symbolLookup.ID].Contracts = contracts.ToList();
            _responseActions[symbolLookup.ID].IsFounded = true;
            // Setting IsFounded ends the wait in ResolveAll. Removing the entry makes any later
            // answer with the same ID be ignored.
            _responseActions.Remove(symbolLookup.ID);
        }

       
        private void ResolveSymbol(string symbol, ContractContext context)
        {
            // A blank symbol sends nothing and registers nothing, so ResolveAll waits the full
            // time and returns null.
            if (string.IsNullOrWhiteSpace(symbol))
                return;
            var slc = new SymbolLookupCriteria { SearchText = symbol };

            try
            {
                _api.SymbolLookup(slc);
            }
            catch (Exception)
            {
            }
            // Registered after the call, even if SymbolLookup threw, keyed by the criteria's ID.
            _responseActions[slc.ID] = context;
        }

        public async System.Threading.Tasks.Task<Contract> Resolve(string symbol)
        {
            var contract = _api.Contracts[symbol];
            if (contract == null)
            {
                var possible = await ResolveAll(symbol);
                // Returns null when nothing was found or the wait timed out, otherwise the first
                // match.
                if (possible != null)
                    contract = possible.FirstOrDefault();
            }

            return contract;
        }

        public void Dispose()
        {
            _responseActions.Clear();
            _api.OnSymbolLookupReceived -= OnSymbolLookupReceived;
            _api.OnDisconnected -= OnDisconnected;
        }

        private void OnDisconnected(bool unexpected)
        {
            // Callers still waiting in ResolveAll end when the connection is closed or the wait
            // times out.
            _responseActions.Clear();
        }
        public async System.Threading.Tasks.Task<List<Contract>> ResolveAll(string symbol)
        {
            var context = new ContractContext();

            ResolveSymbol(symbol, context);

            // 50 tries × 100 ms bounds the wait to about five seconds. Contracts stays null unless
            // an answer arrived.
            for (var count = 50; count > 0 && !context.IsFounded && !_api.ConnectionClosed; count--)
                await System.Threading.Tasks.Task.Delay(100);

            return context.Contracts;
        }
    }

    public class ContractContext
    {
        public List<Contract> Contracts;
        public bool IsFounded;
    }

    internal class SymbolResolvingContext
    {
        internal string Symbol { get; set; }
        internal Contract Value { get; set; }
    }
}
