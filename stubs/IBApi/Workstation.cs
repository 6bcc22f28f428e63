// Stand-in helper, part of the IBApi stand-in: the in-memory trader workstation that the stand-in
// EClientSocket talks to instead of TWS/IB Gateway. One per process, so orders and positions outlive
// a reconnect. Contracts are the symbols of the local bar files (stubs/LocalBarFiles, one stock
// contract per file, and a currency pair's for a file named as the pair); prices are the latest
// bar's close; one account with cash in USD.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LocalBarFiles;

namespace IBApi
{
    internal class PlacedOrder
    {
        public int Id;
        public Contract Contract;
        public Order Order;
        public string Account;
        public string Status;
        public double Filled;
        public double AvgPrice;
        public bool IsLive => Status == "Submitted" || Status == "PreSubmitted";
    }

    internal class Holding
    {
        public string Account;
        public Contract Contract;
        public double Quantity;
        public double AvgCost;
        public double RealizedPnL;
    }

    internal static class Workstation
    {
        public const string Account = "DU0000001";
        public const string Currency = "USD";
        public const double StartCash = 100000;

        public static readonly object Lock = new object();
        public static readonly Dictionary<int, PlacedOrder> Orders = new Dictionary<int, PlacedOrder>();
        public static readonly List<Holding> Holdings = new List<Holding>();
        public static readonly Dictionary<int, string> FaData = new Dictionary<int, string>();
        public static double Cash = StartCash;
        public static int NextOrderId = 1;


        public static string[] Accounts => new[] { Account };

        /// <summary>A stable positive id per symbol name.</summary>
        public static int ConIdOf(string symbol)
        {
            unchecked
            {
                int hash = 17;
                foreach (var c in symbol.ToUpperInvariant())
                    hash = hash * 31 + c;
                return (hash & 0x3FFFFFFF) + 1;
            }
        }

        public static Contract ContractOf(string symbol)
        {
            return new Contract
            {
                ConId = ConIdOf(symbol), Symbol = symbol, LocalSymbol = symbol,
                SecType = "STK", Currency = Currency, Exchange = "SMART"
            };
        }

        public static ContractDetails DetailsOf(Contract contract)
        {
            return new ContractDetails { Contract = contract, LongName = contract.Symbol, MinTick = 0.01, SecIdList = new List<TagValue>() };
        }

        /// <summary>
        /// A currency pair's contract, from the pair's bar file (EURUSD.csv for EUR/USD): the pair's
        /// symbol and currency, its local symbol the file's name.
        /// </summary>
        public static Contract CashOf(string symbol)
        {
            return new Contract
            {
                ConId = ConIdOf(symbol + ".CASH"), Symbol = symbol.Substring(0, 3), LocalSymbol = symbol,
                SecType = "CASH", Currency = symbol.Substring(3), Exchange = "IDEALPRO"
            };
        }

        /// <summary>
        /// The bar-file contract a request names by id, local symbol or symbol (a pair's as EUR/USD or
        /// EUR.USD); null if none.
        /// </summary>
        public static Contract Find(Contract request)
        {
            if (request == null) return null;
            var key = (!string.IsNullOrWhiteSpace(request.LocalSymbol) ? request.LocalSymbol : request.Symbol ?? "").Trim();
            // Filters that are set must match, as in a contract search.
            return BarStore.Symbols().SelectMany(s => s.Length == 6 ? new[] { ContractOf(s), CashOf(s) } : new[] { ContractOf(s) })
                .FirstOrDefault(c => (request.ConId != 0 ? c.ConId == request.ConId
                        : string.Equals(c.LocalSymbol, c.SecType == "CASH" ? key.Replace("/", "").Replace(".", "") : key, StringComparison.OrdinalIgnoreCase))
                    && Matches(request.SecType, c.SecType) && Matches(request.Currency, c.Currency) && Matches(request.Exchange, c.Exchange));
        }

        private static bool Matches(string filter, string value)
        {
            return string.IsNullOrWhiteSpace(filter) || string.Equals(filter, value, StringComparison.OrdinalIgnoreCase);
        }

        public static double LastPrice(Contract contract)
        {
            var bar = BarStore.Last(contract.LocalSymbol);
            return bar == null ? 0 : bar.Close;
        }

        public static Holding HoldingOf(string account, Contract contract)
        {
            var holding = Holdings.FirstOrDefault(h => h.Account == account && h.Contract.ConId == contract.ConId);
            if (holding == null)
            {
                holding = new Holding { Account = account, Contract = contract };
                Holdings.Add(holding);
            }
            return holding;
        }

        /// <summary>Books a fill of signed quantity at price into cash and the holding.</summary>
        public static void Book(Holding holding, double quantity, double price)
        {
            Cash -= quantity * price;
            var old = holding.Quantity;
            var now = old + quantity;
            if (old == 0 || Math.Sign(old) == Math.Sign(quantity))
                holding.AvgCost = (old * holding.AvgCost + quantity * price) / now;
            else
            {
                var closed = Math.Min(Math.Abs(old), Math.Abs(quantity));
                holding.RealizedPnL += closed * (price - holding.AvgCost) * Math.Sign(old);
                if (Math.Sign(now) != Math.Sign(old) && now != 0)
                    holding.AvgCost = price;
                else if (now == 0)
                    holding.AvgCost = 0;
            }
            holding.Quantity = now;
        }

        public static double MarketValue(string account)
        {
            return Holdings.Where(h => h.Account == account).Sum(h => h.Quantity * LastPrice(h.Contract));
        }

        public static double UnrealizedPnL(Holding h)
        {
            return h.Quantity * (LastPrice(h.Contract) - h.AvgCost);
        }

        public static string Num(double value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>The FA XML of a data type (1 groups, 2 profiles, 3 account aliases).</summary>
        public static string FaXml(int faDataType)
        {
            if (FaData.TryGetValue(faDataType, out var xml))
                return xml;
            switch (faDataType)
            {
                case 1: return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ListOfGroups></ListOfGroups>";
                case 2: return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ListOfAllocationProfiles></ListOfAllocationProfiles>";
                default:
                    return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ListOfAccountAliases>" +
                           string.Concat(Accounts.Select(a => $"<AccountAlias><account>{a}</account><alias>{a}</alias></AccountAlias>")) +
                           "</ListOfAccountAliases>";
            }
        }
    }
}
