/*
 * Receives the Interactive Brokers API callbacks, since it implements IBApi's EWrapper, and turns
 * them into the program's account, position, order, quote, history and contract objects, which it
 * passes on through its events. Callers first register a request with AddSubscription,
 * AddHistorySubscription or AddContractSubscription, each of which hands out an id from its own
 * numeric range. The callbacks then fill the cache kept for that id until an end callback or an
 * error callback delivers it and removes it. Accounts, orders and positions are cached by key and
 * changed in place, so every event for the same key carries the same object. Each dictionary has
 * its own lock object. error() uses the id ranges to decide which pending history, tick or
 * contract requests it must fail.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Telerik.WinControls.UI;
using CommonObjects;
using M4.Data_Feed.InteractiveBroker.Helpers;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using IBApi;

namespace M4.Data_Feed.InteractiveBroker
{
    /// <summary>
    /// Many EWrapper members are left with empty bodies. The logic sits in the account, order,
    /// execution, position, price, history, contract and error callbacks.
    /// </summary>
    public class IBEWrapper : EWrapper
    {
        /// <summary>
        /// These bases split request ids into ranges: tick ids start just above 1000000, history
        /// ids just above 3000000 and contract ids just above 7000000. error() works out what an id
        /// belongs to by comparing it with these bases, so history ids have to stay below
        /// CONTRACT_BASE_REQUESTID to be routed as history.
        /// </summary>
        private const int HISTORY_BASE_REQUESTID = 3000000;
        private const int TICK_BASE_REQUESTID = 1000000;
        public const int CONTRACT_BASE_REQUESTID = 7000000;

        /// <summary>
        /// Raised from receiveFA with the data type and the raw XML text, which is boxed as object.
        /// </summary>
        public event Action<int, object> OnAccountsProfilesGroupsReceived;
        public event Action<IBHistoricalResponse> OnHistoryReceived;
        /// <summary>
        /// A null quote means failure: FailTick sends one to each tick subscriber.
        /// </summary>
        public event Action<int, WrappedQuote> OnNewTick;
        public event Action<string> OnError;
        public event Action<string, bool> ConnectionChanged;

        public event Action<int> NextValidOrderId;
        public event Action<List<string>> ManagedAccountsReceived;
        public event Action<FamilyCode[]> FamilyCodes;

        public event Action<AccountInfo> AccountUpdated;
        public event Action<string> ListAccountUpdated;
        public event Action<List<AccountInfo>> AllAccountsUpdate;

        public event Action<PositionInfo> PositionUpdated;
        public event Action<PositionInfo> PositionUpdatedMulti;
        public event Action<ContractDetails> ContractDetails;
        public event EventHandler<List<PositionInfo>> PositionUpdatedMultiEnd;
        public event Action<OrderInfo> OrderUpdated;

        public event Action<int, List<ContractDetails>> ContractsReceived;
        public event Action<int, ContractDescription[]> MatchingSymbolsReceived;
        /// <summary>
        /// These two values are used only to filter the ExchangeRate tag in accountSummary.
        /// </summary>
        public string AccountId { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Bars for each history request id build up here until SendHistoryResponse delivers the
        /// list and removes the entry.
        /// </summary>
        private readonly Dictionary<int, List<BarData>> _historicalSubscribers = new Dictionary<int, List<BarData>>();
        /// <summary>
        /// Holds one Subscriber per tick request id. Its LastTick quote is created on the first
        /// positive price and then updated in place.
        /// </summary>
        private readonly Dictionary<int, Subscriber> _tickSubscribers = new Dictionary<int, Subscriber>();
        private readonly Dictionary<string, AccountInfo> _accounts = new Dictionary<string, AccountInfo>();
        /// <summary>
        /// Positions are grouped by account name. Within a group they are looked up by PositionId,
        /// the text built by ContractToString.
        /// </summary>
        private readonly Dictionary<string, List<PositionInfo>> _positions = new Dictionary<string, List<PositionInfo>>();
        private readonly Dictionary<int, OrderInfo> _orders = new Dictionary<int, OrderInfo>();
        /// <summary>
        /// Holds contract details per request id. Entries are created by AddContractSubscription or
        /// by the first contractDetails callback, and are removed when a response is sent or
        /// symbolSamples arrives.
        /// </summary>
        private readonly Dictionary<int, List<ContractDetails>> _contracts = new Dictionary<int, List<ContractDetails>>();
        private List<double> ListCoef = new List<double>();
        private readonly object _historicalLocker = new object();
        private readonly object _tickLocker = new object();
        private readonly object _accLocker = new object();
        private readonly object _posLocker = new object();
        private readonly object _orderLocker = new object();
        private readonly object _contractLocker = new object();
        /// <summary>
        /// The date and the time are separated by two spaces. Every ParseExact call in this class
        /// also accepts the plain date format, for values without a time.
        /// </summary>
        public const string  yyyyMMdd_HHmmss = "yyyyMMdd  HH:mm:ss";
        public const string yyyyMMdd = "yyyyMMdd";

        /// <summary>
        /// Interlocked.Increment returns the new value, so the first id handed out is the base plus
        /// one, for example 3000001 for history.
        /// </summary>
        private int _nextHistoryRequestId = HISTORY_BASE_REQUESTID;
        private int _nextTickRequestId = TICK_BASE_REQUESTID;
        private int _nextContractRequestId = CONTRACT_BASE_REQUESTID;

        /// <summary>
        /// positionMulti adds to these lists per request id and positionMultiEnd removes them.
        /// ConcurrentDictionary is used here instead of a lock object.
        /// </summary>
        public ConcurrentDictionary<int, List<PositionInfo>> _positionSubs = new ConcurrentDictionary<int, List<PositionInfo>>();

        public IBEWrapper() { }

        #region Account Data
        public void accountDownloadEnd(string account) { }
        /// <summary>
        /// Handles one tag per call. The account entry is created on first sight, so a summary for
        /// an unknown account still produces an AccountInfo.
        /// </summary>
        public void accountSummary(int reqId, string account, string tag, string value, string currency)
        {
            lock (_accLocker)
            {
                AccountInfo acc;
                if (!_accounts.TryGetValue(account, out acc))
                {
                    acc = new AccountInfo() { Id = account };
                    _accounts.Add(account, acc);
                }
                // The currency is overwritten on every tag, so it holds whatever currency came
                // with the most recent tag.
                acc.Currency = currency;

                switch (tag)
                {
                    case "AccountType":
                        acc.AccountType = value;
                        break;
                    case "BuyingPower":
                        // The invariant culture reads the dot as the decimal separator whatever
                        // the machine's locale is. decimal.Parse throws on text that is not
                        // numeric.
                        acc.BuyingPower = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "TotalCashBalance":
                        acc.CashValue = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "CashBalance":
                        acc.SettledCash = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "TotalCashValue":
                        acc.AccruedCash = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "NetLiquidation":
                        acc.NetLiq = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "ExchangeRate":
                        // The raw rate text is forwarded only for the account and currency set in
                        // AccountId and Currency. For any other pair, ExchangeRate changes nothing
                        // but the currency.
                        if (AccountId == account && Currency == currency)
                        {
                            ListAccountUpdated?.Invoke(value);
                        }
                        break;
                }

                // Copying the event to a local keeps the null check and the call on the same
                // delegate. AccountUpdated fires for every tag, including unmatched ones, and its
                // handlers run while _accLocker is held.
                var handler = AccountUpdated;
                if (handler == null) return;
                handler(acc);
            }
        }
        public void accountSummaryEnd(int reqId)
        {
            // Only request id 9009 raises AllAccountsUpdate. ToList hands the handlers a snapshot
            // of the cached accounts rather than the live collection.
            if (reqId == 9009)
                AllAccountsUpdate?.Invoke(_accounts.Values.ToList());
        }
        public void managedAccounts(string accountsList)
        {
            // The list is split on commas only, so "A,B," yields "A", "B" and an empty last entry.
            List<string> accounts = new List<string>(accountsList.Split(','));
            ManagedAccountsReceived?.Invoke(accounts);
        }
        public void updateAccountTime(string timestamp) { }
        /// <summary>
        /// Works like accountSummary but with a different set of keys. Here the currency changes
        /// only through the RealCurrency key, not on every call.
        /// </summary>
        public void updateAccountValue(string key, string value, string currency, string accountName)
        {
            lock (_accLocker)
            {
                AccountInfo acc;
                if (!_accounts.TryGetValue(accountName, out acc))
                {
                    acc = new AccountInfo() { Id = accountName };
                    _accounts.Add(accountName, acc);
                }
                switch (key)
                {
                    case "AccountType":
                        acc.AccountType = value;
                        break;
                    case "BuyingPower":
                        acc.BuyingPower = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "TotalCashValue":
                        acc.CashValue = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "RealizedPnL":
                        acc.RealizedPL = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "UnrealizedPnL":
                        acc.UnRealizedPL = decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "RealCurrency":
                        acc.Currency = value;
                        break;
                }

                var handler = AccountUpdated;
                if (handler == null) return;
                handler(acc);
            }
        }
        #endregion

        #region Unused methods
        public void displayGroupList(int reqId, string groups) { }
        public void displayGroupUpdated(int reqId, string contractInfo) { }
        public void accountUpdateMulti(int requestId, string account, string modelCode, string key, string value, string currency) { }
        public void accountUpdateMultiEnd(int requestId) { }
        public void bondContractDetails(int reqId, ContractDetails contract) { }

        #endregion 
        #region Contract details
        /// <summary>
        /// Collects details under the request id. Nothing is raised until contractDetailsEnd or an
        /// error sends the whole list.
        /// </summary>
        public void contractDetails(int reqId, ContractDetails contractDetails)
        {
            lock (_contractLocker)
            {
                List<ContractDetails> contracts;
                if (!_contracts.TryGetValue(reqId, out contracts))
                {
                    contracts = new List<ContractDetails>();
                    _contracts.Add(reqId, contracts);
                }
                contracts.Add(contractDetails);
            }
        }
        public void contractDetailsEnd(int reqId)
        {
            SendContractsResponse(reqId);
        }
        /// <summary>
        /// Reads the list under the lock but raises the events outside it, then removes the entry.
        /// An id with no entry returns without raising anything.
        /// </summary>
        private void SendContractsResponse(int reqId)
        {
            List<ContractDetails> contracts;
            lock (_contractLocker)
            {
                _contracts.TryGetValue(reqId, out contracts);
            }

            if (contracts == null) return;

            ContractsReceived?.Invoke(reqId, contracts);
            // The second event always gets a null array here. Real symbol matches arrive only
            // through symbolSamples.
            MatchingSymbolsReceived?.Invoke(reqId, null);

            // Removing after the events means a failure path that calls this again for the same id
            // finds nothing and stays silent.
            lock (_contractLocker)
            {
                _contracts.Remove(reqId);
            }
        }
        #endregion
        #region Errors
        /// <summary>
        /// connectAck and connectionClosed report the state change through ConnectionChanged with a
        /// fixed message and a flag.
        /// </summary>
        public void connectAck()
        {
            ConnectionChanged?.Invoke("Connected.", true);
        }
        public void connectionClosed()
        {
            ConnectionChanged?.Invoke("Connection closed.", false);
        }
        /// <summary>
        /// A socket-level exception is treated as a lost connection, and every pending history
        /// request is completed with the message "No connection.".
        /// </summary>
        public void error(Exception e)
        {
            ConnectionChanged?.Invoke("No connection. " + e.Message, false);
            OnError?.Invoke("Can't connect to the IB Gateway. Check that you IB Gateway instance are running and ip with port is the same as into IB Gateway.");
            FailHistory("No connection.");
        }
        public void error(string str)
        {
            OnError?.Invoke(str);
        }
        /// <summary>
        /// First updates a cached order with the same id. Then, for ids outside the tick range, it
        /// routes the error by id range and by code.
        /// </summary>
        public void error(int id, int errorCode, string errorMsg)
        {
            OrderInfo order;
            lock (_orderLocker)
            {
                _orders.TryGetValue(id, out order);
            }
            if (order != null)
            {
                // Codes 110 and 201 mark the order Rejected and keep the text, and 202 marks it
                // Cancelled. Code 2109 leaves the order unchanged, and any other code only stores
                // the message.
                if (errorCode == 110 || errorCode == 201)
                {
                    order.Status = OrderStatus.Rejected;
                    order.Message = errorMsg;
                }
                else if (errorCode == 202)
                {
                    order.Status = OrderStatus.Cancelled;
                }
                else if (errorCode != 2109)
                {
                    order.Message = errorMsg;
                }

                // OrderUpdated fires for every error that matches a cached order, even when the
                // order is unchanged. Processing then goes on to the checks below.
                OrderUpdated?.Invoke(order);
            }

            // Code 518 is also written to the alerts output on the main form, whatever the id is.
            if (errorCode == 518)
            {
                frmMain.GInstance.WriteWarningOutput($"Call limits to api exceeded. Api error {errorMsg}", OutputIcon.Warning, OutputType.Alerts);
            }
            // Ids in the tick range, from TICK_BASE_REQUESTID up to HISTORY_BASE_REQUESTID, skip
            // everything below, so errors on market data subscriptions are not reported here.
            if (id < TICK_BASE_REQUESTID || id >= HISTORY_BASE_REQUESTID) 
            {
                // A history error completes only that request, with the bars gathered so far and a
                // message such as "text (162)". A message containing "permission" is also written
                // to the alerts output.
                if (id >= HISTORY_BASE_REQUESTID && id < CONTRACT_BASE_REQUESTID)
                {

                    SendHistoryResponse(id, $"{errorMsg} ({errorCode})");
                    if (errorMsg.Contains("permission"))
                        frmMain.GInstance.WriteWarningOutput($"Api permissions error {errorMsg}", OutputIcon.Warning, OutputType.Alerts);
                    return;
                }
                // A contract error delivers whatever details were collected for that id, which may
                // be an empty list.
                if (id >= CONTRACT_BASE_REQUESTID)
                {
                    SendContractsResponse(id);
                    return;
                }
                
                // Ids below TICK_BASE_REQUESTID reach this switch. Codes not listed fall through
                // to OnError.
                switch (errorCode)
                {
                    case 134:
                    case 321:
                        // Only messages containing "API" are reported. They produce a synthetic
                        // rejected OrderInfo that uses the error id as both order ids.
                        if (errorMsg.Contains("API"))
                        {
                            OnError?.Invoke(errorMsg);
                            OrderUpdated?.Invoke(new OrderInfo()
                            {
                                LocalOrderId = id,
                                ExchangeOrderId = id,
                                Message = "Your tws instance is in ReadOnly Mode.",
                                Status = OrderStatus.Rejected
                            });
                        }
                        return;
                    // These codes are dropped on purpose: the return skips the OnError call at the
                    // end.
                    case 202:
                    case 2100:
                    case 2104:
                    case 309:
                    case 300:
                    case 310:
                    case 2106:
                    case 2107:
                    case 2108:
                    case 2119:
                        return;

                    // These codes fail every pending history request, not just the one with this
                    // id, because FailHistory walks all subscribers.
                    case 200:
                    case 162:
                    case 386:
                    case 527:
                    case 2105:
                        FailHistory($"{errorMsg} ({errorCode})");
                        return;
                    // FailTick sends a null quote to every tick subscriber but keeps the
                    // subscriptions.
                    case 2103:
                        FailTick();
                        return;
                    case 504: //Not Connected
                        // BeginInvoke runs ConnectionChanged asynchronously, so the pending
                        // contract, history and tick requests are failed without waiting for its
                        // handlers.
                        ConnectionChanged?.BeginInvoke("No connection. " + errorMsg, false, null, null);
                        ContractsFail();
                        FailHistory($"{errorMsg} ({errorCode})");
                        FailTick();
                        return;
                    // These codes are informational: they go to the messages output rather than to
                    // OnError.
                    case 399:
                    case 2137:
                        frmMain.GInstance?.WriteOutput(errorMsg ?? "", OutputIcon.Info, OutputType.Messages);
                        return;
                }

                OnError?.Invoke(errorMsg);
            }
        }
        /// <summary>
        /// Copies the ids under the lock and raises the events outside it. Each subscriber gets a
        /// null quote through an asynchronous BeginInvoke.
        /// </summary>
        private void FailTick()
        {
            List<int> req;
            lock (_tickLocker)
            {
                req = _tickSubscribers.Keys.ToList();
            }
            foreach (var reqId in req)
            {
                OnNewTick?.BeginInvoke(reqId, null, null, null);
            }
        }
        /// <summary>
        /// Snapshots the pending ids, then completes each one with its partial bars and the
        /// message. This empties _historicalSubscribers.
        /// </summary>
        private void FailHistory(string message)
        {
            List<int> req;
            lock (_historicalLocker)
            {
                req = _historicalSubscribers.Keys.ToList();
            }
            foreach (var reqId in req)
            {
                SendHistoryResponse(reqId, message);
            }
        }

        /// <summary>
        /// Delivers whatever each pending contract request has collected, then removes it, by the
        /// same path as a normal end.
        /// </summary>
        private void ContractsFail()
        {
            List<int> req;
            lock (_contractLocker)
            {
                req = _contracts.Keys.ToList();
            }
            foreach (var reqId in req)
            {
                SendContractsResponse(reqId);
            }
        }
        /// <summary>
        /// The response wraps the live list that the callbacks filled, not a copy. The entry is
        /// removed after the event, so GetHistory still returns the bars while handlers run.
        /// </summary>
        private void SendHistoryResponse(int reqId, string message = "")
        {
            List<BarData> requestedBars;
            lock (_historicalLocker)
            {
                _historicalSubscribers.TryGetValue(reqId, out requestedBars);
            }

            if (requestedBars == null) return;

            OnHistoryReceived?.Invoke(new IBHistoricalResponse(reqId, requestedBars, message));

            RemoveHistorySubscription(reqId);
        }
        #endregion
        #region Executions
        /// <summary>
        /// Creates and caches an order if the execution belongs to an unknown id. Fill data
        /// replaces earlier values rather than adding to them, because CumQty is already
        /// cumulative.
        /// </summary>
        public void execDetails(int reqId, Contract contract, Execution execution)
        {
            int id = execution.OrderId;
            var accId = execution.AcctNumber;
            OrderInfo order;
            lock (_orderLocker)
            {
                if (!_orders.TryGetValue(id, out order))
                {
                    order = new OrderInfo()
                    {
                        LocalOrderId = id,
                        ExchangeOrderId = id,
                        AccountId = accId,
                        Symbol = contract.LocalSymbol,
                        PositionId = ContractToString(contract)
                    };
                }
                _orders[id] = order;
            }

            order.FilledQuantity = (decimal)execution.CumQty;
            order.AvgFillPrice = (decimal)execution.AvgPrice;
            // The fill time also becomes the closed time. ParseExact throws a FormatException if
            // the text matches neither format.
            order.FillTime = order.ClosedTime = DateTime.ParseExact(execution.Time, new[] { yyyyMMdd_HHmmss, yyyyMMdd }, CultureInfo.InvariantCulture, DateTimeStyles.None);

            OrderUpdated?.Invoke(order);

        }
        public void execDetailsEnd(int reqId) { }
        public void commissionReport(CommissionReport commissionReport) { }
        #endregion
        #region Orders
        /// <summary>
        /// Forwards the next usable order id to subscribers. Nothing is stored here.
        /// </summary>
        public void nextValidId(int orderId)
        {
            NextValidOrderId?.Invoke(orderId);
        }
        /// <summary>
        /// Creates the cached order on first sight, then overwrites its fields from the order and
        /// its state on every call. The mutated object is raised each time.
        /// </summary>
        public void openOrder(int orderId, Contract contract, Order target, OrderState orderState)
        {
            OrderInfo order = null;
            lock (_orderLocker)
            {
                var acId = target.Account;
                if (!_orders.TryGetValue(orderId, out order))
                {
                    order = new OrderInfo()
                    {
                        LocalOrderId = orderId,
                        ExchangeOrderId = orderId,
                        AccountId = acId,
                        Symbol = contract.LocalSymbol,
                        PositionId = ContractToString(contract)
                    };
                }
                _orders[orderId] = order;
            }

            if (!string.IsNullOrWhiteSpace(target.ActiveStartTime))
            {
                order.Open = DateTime.ParseExact(target.ActiveStartTime, new[] { yyyyMMdd_HHmmss, yyyyMMdd }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            // The order keeps the first parent id it was given as its local parent, while the
            // exchange-linked id follows the latest report.
            if (target.ParentId != 0)
            {
                order.ExchangeLinkedOrderId = target.ParentId;
                if (!order.LocalParentOrderId.HasValue)
                {
                    order.LocalParentOrderId = target.ParentId;
                }
            }
            order.ExchangeOrderId = orderId;
            order.LocalOrderId = orderId;
            // Enum.Parse matches names ignoring case and throws if the action or the TIF text has
            // no matching member.
            order.Side = (OrderSide) Enum.Parse(typeof(OrderSide), target.Action, true);
            order.Type = FromLocalOrderType(target.OrderType);
            order.Status = ToOrderStatus(orderState.Status);
            order.Message = orderState.WarningText;
            order.Quantity = (decimal) target.TotalQuantity;
            order.LimitPrice = (decimal) target.LmtPrice;
            order.StopPrice = (decimal) target.AuxPrice;
            order.TIF = (Expiration) Enum.Parse(typeof(Expiration), target.Tif, true);
            // A market order with TIF "OPG" is shown as MOO rather than Market.
            if (order.Type == OrderType.Market && target.Tif == "OPG")
            {
                order.Type = OrderType.MOO;
            }
            // The group is copied only when the OCA text does not parse as an integer, so numeric
            // group names are never copied. Empty or null text does reach Group.
            int intOcaGroup;
            if (!int.TryParse(target.OcaGroup, out intOcaGroup))
            {
                order.Group = target.OcaGroup;
            }
            // Double.MaxValue is treated as "no commission yet", which leaves any earlier value in
            // place.
            if (orderState.Commission != Double.MaxValue)
            {
                order.Commision = (decimal) orderState.Commission;
            }
            if (!string.IsNullOrWhiteSpace(target.GoodTillDate))
            {
                order.ExpirationDate = DateTime.ParseExact(target.GoodTillDate, new[] { yyyyMMdd_HHmmss, yyyyMMdd }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            OrderUpdated?.Invoke(order);
        }
        public void openOrderEnd() { }

        /// <summary>
        /// Builds a partial OrderInfo holding only the status fields, for orderStatus to merge into
        /// the cached order through SetOrder.
        /// </summary>
        private OrderInfo ToOrderInfo(int parentId, double filled, string status, double avgFillPrice, string whyHeld)
        {
            OrderInfo order = new OrderInfo() { LocalOrderId = 0 };
            order.Status = ToOrderStatus(status);
            order.AvgFillPrice = (decimal)avgFillPrice;
            order.FilledQuantity = (decimal)filled;
            order.Message = whyHeld;
            if (parentId != 0)
            {
                order.ExchangeLinkedOrderId = parentId;
                order.LocalParentOrderId = new int?(parentId);
            }
            return order;
        }
        /// <summary>
        /// Maps the API status text onto OrderStatus. For example, "PendingCancel" becomes
        /// Cancelled and "Inactive" becomes Pending.
        /// </summary>
        private OrderStatus ToOrderStatus(string status)
        {
            OrderStatus orderStatus = OrderStatus.Unknown;

            switch (status)
            {

                case "Cancelled":
                case "PendingCancel":
                    orderStatus = OrderStatus.Cancelled;
                    break;
                case "Rejected":
                case "Invalid":
                    orderStatus = OrderStatus.Rejected;
                    break;
                case "PreSubmitted":
                    orderStatus = OrderStatus.Working;
                    break;
                case "PendingSubmit":
                case "Inactive":
                    orderStatus = OrderStatus.Pending;
                    break;

                default:
                    // Other text, such as "Submitted", becomes the OrderStatus member with the
                    // same name, ignoring case, or Unknown when there is none.
                    orderStatus = Enum.TryParse(status, true, out orderStatus) ? orderStatus : OrderStatus.Unknown;
                    break;
            }
            return orderStatus;
        }
        /// <summary>
        /// If an entry already exists, the new object's SetOrder is called with the old one before
        /// the new object takes its place. Later callbacks for this id then update the caller's
        /// object.
        /// </summary>
        public void AddOrder(int id, OrderInfo order)
        {
            lock (_orderLocker)
            {
                OrderInfo myOrder;
                if (_orders.TryGetValue(id, out myOrder))
                {
                    order.SetOrder(myOrder);
                }
                _orders[id] = order;
            }
        }

        #endregion
        #region Positions
        /// <summary>
        /// Upserts the position under the account and contract key, then raises PositionUpdated
        /// outside the lock with the same cached object.
        /// </summary>
        public void position(string account, Contract contract, double position, double avgCost)
        {
            PositionInfo pos = null;
            lock (_posLocker)
            {
                var posId = ContractToString(contract);
                if (_positions.ContainsKey(account))
                    pos = _positions[account].Find(p => p.PositionId == posId);
                else
                    _positions.Add(account, new List<PositionInfo>());

                if (pos == null)
                {
                    // Symbol joins the local symbol and the contract id with "_", while PositionId
                    // uses the ContractToString format.
                    pos = new PositionInfo() { AccountId = account, Symbol = contract.LocalSymbol + "_" + contract.ConId, PositionId = posId  };
                    _positions[account].Add(pos);
                }

                pos.Quantity = (decimal)position;
                int multiplier;
                // The average cost is divided by an integer multiplier. For example, 5000 with
                // multiplier "50" gives 100. An empty or non-integer multiplier such as "0.1"
                // leaves the cost unchanged.
                if (contract.Multiplier != null && int.TryParse(contract.Multiplier, out multiplier))
                {
                    pos.AvgFillPrice = (decimal)(avgCost / multiplier);
                }
                else
                {
                    pos.AvgFillPrice = (decimal)avgCost;
                }
            }

            PositionUpdated?.Invoke(pos);
        }
        public void positionEnd() { }
        /// <summary>
        /// Uses the same lookup, creation and multiplier rule as position, and also stores the
        /// market price and the P&amp;L figures.
        /// </summary>
        public void updatePortfolio(Contract contract, double position, double marketPrice, double marketValue, double averageCost, double unrealisedPNL, double realisedPNL, string accountName)
        {
            PositionInfo pos = null;
            lock (_posLocker)
            {
                var posId = ContractToString(contract);
                if (_positions.ContainsKey(accountName))
                    pos = _positions[accountName].Find(p => p.PositionId == posId);
                else
                    _positions.Add(accountName, new List<PositionInfo>());

                if (pos == null)
                {
                    pos = new PositionInfo() { AccountId = accountName, Symbol = contract.LocalSymbol + "_" + contract.ConId, PositionId = posId };
                    _positions[accountName].Add(pos);
                }

                pos.Quantity = (decimal)position;
                pos.LastPrice = (decimal)marketPrice;
                pos.RealizedPnL = (decimal)realisedPNL;
                pos.UnrealizedPnL = (decimal)unrealisedPNL;
                int multiplier;
                if (contract.Multiplier != null && int.TryParse(contract.Multiplier, out multiplier))
                {
                    pos.AvgFillPrice = (decimal)(averageCost / multiplier);
                }
                else
                {
                    pos.AvgFillPrice = (decimal)averageCost;
                }
            }

            PositionUpdated?.Invoke(pos);
        }
        /// <summary>
        /// Builds a new PositionInfo for each callback; these are not merged with _positions. It
        /// also carries the raw Contract, and the cost is not divided by the multiplier.
        /// </summary>
        public void positionMulti(int requestId, string account, string modelCode, Contract contract, double pos, double avgCost)
        {

            PositionInfo pInf = new PositionInfo();
            pInf.Symbol = contract.LocalSymbol + "_" + contract.ConId;
            pInf.Quantity = (decimal)pos;
            pInf.AvgFillPrice = (decimal)avgCost;
            pInf.Contract = contract;
            List<PositionInfo> pList = new List<PositionInfo>();

            // GetOrAdd returns the existing list when one is stored, so the list created above is
            // kept only on the first callback for a request.
            pList = _positionSubs.GetOrAdd(requestId, pList);
            pList.Add(pInf);

        }

        /// <summary>
        /// The list is removed and passed in one step. If no positionMulti arrived for the id,
        /// handlers receive null.
        /// </summary>
        public void positionMultiEnd(int requestId)
        {
            List<PositionInfo> pList;
            _positionSubs.TryRemove(requestId, out pList);

            PositionUpdatedMultiEnd?.Invoke(requestId, pList);
        }
        #endregion
        #region Unused
        public void scannerData(int reqId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr) { }
        public void scannerDataEnd(int reqId) { }
        public void scannerParameters(string xml) { }
        public void tickReqParams(int tickerId, double minTick, string bboExchange, int snapshotPermissions) { }
        public void tickEFP(int tickerId, int tickType, double basisPoints, string formattedBasisPoints,
                double impliedFuture, int holdDays, string futureExpiry, double dividendImpact, double dividendsToExpiry) { }
    #endregion

    #region Prices
    public void tickGeneric(int tickerId, int field, double value) { }
        /// <summary>
        /// Updates the subscriber's single quote object and raises it. Every OnNewTick for a
        /// subscriber passes the same WrappedQuote instance.
        /// </summary>
        public void tickPrice(int tickerId, int field, double price, TickAttrib attribs)
        {
            Subscriber subscriber;
            lock (_tickLocker)
            {
                _tickSubscribers.TryGetValue(tickerId, out subscriber);
            }

            if (subscriber == null) return;

            if (subscriber.LastTick == null)
            {
                subscriber.LastTick = new WrappedQuote { Symbol = new ManagerSymbol(subscriber.Symbol) };
            }
            // The timestamp is refreshed even for ticks dropped by the price check below. Such
            // ticks raise no event.
            subscriber.LastTick.Timestamp = DateTime.Now;
            // Zero or negative prices are ignored. Tick types other than bid, ask and last still
            // raise the quote, with only the timestamp changed.
            if (price <= 0d) return;

            switch (field)
            {
                case (TickType.BID):
                case (TickType.DELAYED_BID):
                    subscriber.LastTick.Bid = price;
                    break;
                case (TickType.ASK):
                case (TickType.DELAYED_ASK):
                    subscriber.LastTick.Ask = price;
                    break;
                case (TickType.LAST):
                case (TickType.DELAYED_LAST):
                    // Only last-trade price ticks update Last.
                    subscriber.HasLast = true;
                    subscriber.LastTick.Last = price;
                    break;
            }
            // Forex and other quotes without trades get no last-trade tick: until one comes, Last is
            // the bid/ask midpoint (or the one side known so far), as in their MIDPOINT history.
            var bid = subscriber.LastTick.Bid ?? subscriber.LastTick.Ask;
            var ask = subscriber.LastTick.Ask ?? subscriber.LastTick.Bid;
            if (!subscriber.HasLast && bid.HasValue)
                subscriber.LastTick.Last = (bid.Value + ask.Value) / 2;

            OnNewTick?.Invoke(tickerId, subscriber.LastTick);
        }

        /// <summary>
        /// Sizes attach to a quote only after a price tick has created LastTick. Earlier sizes and
        /// sizes of zero or less are dropped.
        /// </summary>
        public void tickSize(int tickerId, int field, int size)
        {
            Subscriber subscriber;
            lock (_tickLocker)
            {
                _tickSubscribers.TryGetValue(tickerId, out subscriber);
            }

            if (subscriber == null || subscriber.LastTick == null || size <= 0) return;

            switch (field)
            {
                case (TickType.BID_SIZE):
                case (TickType.DELAYED_BID_SIZE):
                    subscriber.LastTick.BidSize = size;
                    break;
                case (TickType.ASK_SIZE):
                case (TickType.DELAYED_ASK_SIZE):
                    subscriber.LastTick.AskSize = size;
                    break;
                case (TickType.LAST_SIZE):
                case (TickType.DELAYED_LAST_SIZE):
                    // The size of the last trade is stored as the quote's Volume and replaces the
                    // previous value rather than adding to it.
                    subscriber.LastTick.Volume = size;
                    break;
            }

            OnNewTick?.Invoke(tickerId, subscriber.LastTick);
        }

        public void tickSnapshotEnd(int tickerId) { }
        public void tickString(int tickerId, int field, string value)
        {
        }
        #endregion
        #region Depth
        public void realtimeBar(int reqId, long time, double open, double high, double low, double close, long volume, double WAP, int count) { }
        public void updateMktDepth(int tickerId, int position, int operation, int side, double price, int size) { }
    #endregion
        #region Unused
        public void currentTime(long time)
        {
        }
        public void fundamentalData(int reqId, string data) { }
        #endregion

        /// <summary>
        /// Delivers the collected bars with an empty message and removes the subscription, so later
        /// callbacks for this id are ignored.
        /// </summary>
        public void historicalDataEnd(int reqId, string start, string end)
        {
            SendHistoryResponse(reqId);
        }
        #region Unused
        public void marketDataType(int reqId, int marketDataType) { }

        public void tickNews(int tickerId, long timeStamp, string providerCode, string articleId, string headline, string extraData) { }

        public void newsProviders(NewsProvider[] newsProviders) { }

        public void newsArticle(int requestId, int articleType, string articleText) { }

        public void historicalNews(int requestId, string time, string providerCode, string articleId, string headline) { }

        public void historicalNewsEnd(int requestId, bool hasMore) { }

        public void verifyAndAuthMessageAPI(string apiData, string xyzChallenge) { }

        public void verifyAndAuthCompleted(bool isSuccessful, string errorText) { }

        public void verifyCompleted(bool isSuccessful, string errorText) { }

        public void verifyMessageAPI(string apiData) { }

        /// <summary>
        /// Raised as it arrives, with the data type and the XML passed through unchanged.
        /// </summary>
        public void receiveFA(int faDataType, string faXmlData)
        {
            OnAccountsProfilesGroupsReceived?.Invoke(faDataType, faXmlData);
        }

        public void updateNewsBulletin(int msgId, int msgType, string message, string origExchange) { }

        public void securityDefinitionOptionParameter(int reqId, string exchange, int underlyingConId,
                                                        string tradingClass, string multiplier, HashSet<string> expirations, HashSet<double> strikes)
        { }

        public void securityDefinitionOptionParameterEnd(int reqId) { }

        public void softDollarTiers(int reqId, SoftDollarTier[] tiers) { }

        public void familyCodes(FamilyCode[] familyCodes)
        {
            FamilyCodes?.Invoke(familyCodes);
        }

        /// <summary>
        /// Drops any contract entry for the id so it is not delivered again on failure, then passes
        /// the matched descriptions on.
        /// </summary>
        public void symbolSamples(int reqId, ContractDescription[] contractDescriptions)
        {
            lock (_contractLocker)
            {
                _contracts.Remove(reqId);
            }
            MatchingSymbolsReceived?.Invoke(reqId, contractDescriptions);
        }

        public void mktDepthExchanges(DepthMktDataDescription[] depthMktDataDescriptions) { }

        public void smartComponents(int reqId, Dictionary<int, KeyValuePair<string, char>> theMap) { }

        public void headTimestamp(int reqId, string headTimestamp) { }
        #endregion
        /// <summary>
        /// Registers the symbol before the id is returned, so ticks for the id that arrive right
        /// afterwards find their subscriber.
        /// </summary>
        public int AddSubscription(string symbol)
        {
            var reqId = GetNextTickerId();
            var subscriber = new Subscriber
            {
                TickerId = reqId,
                Symbol = symbol
            };
            lock (_tickLocker)
            {
                _tickSubscribers[reqId] = subscriber;
            }
            return reqId;
        }
        private int GetNextTickerId()
        {
            int tickerId = Interlocked.Increment(ref _nextTickRequestId);
            return tickerId;
        }

        /// <summary>
        /// Removes the first subscriber found with this symbol and returns its id. With no match,
        /// the default pair has Key 0, nothing is removed and 0 is returned.
        /// </summary>
        public int RemoveSubscription(string symbol)
        {
            lock (_tickLocker)
            {
                var id = _tickSubscribers.FirstOrDefault(x => x.Value.Symbol == symbol).Key;

                if (_tickSubscribers.ContainsKey(id))
                    _tickSubscribers.Remove(id);

                return id;
            }
        }

        /// <summary>
        /// The id gets an empty bar list at once, so historicalData can append to it and error
        /// routing can find it.
        /// </summary>
        public int AddHistorySubscription(string symbol)
        {
            int tickerId = Interlocked.Increment(ref _nextHistoryRequestId);

            lock (_historicalLocker)
            {
                _historicalSubscribers[tickerId] = new List<BarData>();
            }

            return tickerId;
        }

        public void RemoveHistorySubscription(int reqId)
        {
            lock (_historicalLocker)
            {
                _historicalSubscribers.Remove(reqId);
            }
        }

        /// <summary>
        /// Completes every pending history request with the message "ResetMarketData". Tick
        /// subscriptions are then cleared without any notification.
        /// </summary>
        public void ResetMarketData()
        {
            FailHistory("ResetMarketData");
            lock (_tickLocker)
            {
                _tickSubscribers.Clear();
            }
        }
        /// <summary>
        /// Clears the account, position and order caches under their own locks. Contract requests
        /// and _positionSubs are left untouched.
        /// </summary>
        public void ResetTradingData()
        {
            lock (_accLocker)
            {
                _accounts.Clear();
            }
            lock (_posLocker)
            {
                _positions.Clear();
            }
            lock (_orderLocker)
            {
                _orders.Clear();
            }
        }
        /// <summary>
        /// Returns the live list for a pending request, or a new empty list once the request has
        /// been delivered or was never registered.
        /// </summary>
        public List<BarData> GetHistory(int reqId)
        {
            List<BarData> bars = new List<BarData>();

            lock (_historicalLocker)
            {
                if (_historicalSubscribers.ContainsKey(reqId))
                {
                    bars = _historicalSubscribers[reqId];
                }
            }

            return bars;
        }

        /// <summary>
        /// Builds the key used as PositionId. For example, symbol ABC, type STK, currency USD and
        /// contract id 42 give "ABC STK USD (42)".
        /// </summary>
        public static string ContractToString(Contract contract)
        {
            return string.Format("{0} {1} {2} ({3})", contract.Symbol, contract.SecType, contract.Currency, contract.ConId);
        }
        /// <summary>
        /// Type texts not listed here, such as trailing stops, come back as Market.
        /// </summary>
        private OrderType FromLocalOrderType(string type)
        {
            var orderType = OrderType.Market;
            switch (type)
            {
                case "MKT": orderType = OrderType.Market; break;
                case "LMT": orderType = OrderType.Limit; break;
                case "STP": orderType = OrderType.Stop; break;
                case "STP LMT": orderType = OrderType.StopLimit; break;
                case "MOC": orderType = OrderType.MOC; break;
                case "MIT": orderType = OrderType.MIT; break;
            }

            return orderType;
        }

        /// <summary>
        /// The empty list is created in advance, so a contract request that returns no details
        /// still produces an empty ContractsReceived list.
        /// </summary>
        public int AddContractSubscription()
        {
            var id = Interlocked.Increment(ref _nextContractRequestId);
            lock (_contractLocker)
            {
                _contracts[id] = new List<ContractDetails>();
            }
            return id;
        }

        public void deltaNeutralValidation(int reqId, DeltaNeutralContract deltaNeutralContract) { }
        /// <summary>
        /// Status updates apply only to orders already cached by openOrder, execDetails or
        /// AddOrder. Updates for other ids are dropped.
        /// </summary>
        public void orderStatus(int orderId, string status, double filled, double remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice) 
        {
            OrderInfo order = null;
            lock (_orderLocker)
            {
                _orders.TryGetValue(orderId, out order);
            }

            if (order != null)
            {
                var oInfo = ToOrderInfo(parentId, filled, status, avgFillPrice, whyHeld);
                order.SetOrder(oInfo);
                OrderUpdated?.Invoke(order);
            }
        }
        /// <summary>
        /// Bars are appended only while the request is registered. Bars that arrive after delivery
        /// or failure are discarded.
        /// </summary>
        public void historicalData(int reqId, Bar bar)
        {
            lock (_historicalLocker)
            {
                if (_historicalSubscribers.ContainsKey(reqId))
                {
                    var requestedBars = _historicalSubscribers[reqId];
                    // The invariant culture is used here, as in the execution and order parsers.
                    var newBar = BarFactory.Create(DateTime.ParseExact(bar.Time, new[] { yyyyMMdd_HHmmss, yyyyMMdd }, CultureInfo.InvariantCulture, DateTimeStyles.None), bar.Open, bar.High, bar.Low, bar.Close, (double)bar.Volume);
                    requestedBars.Add(newBar);
                }
            }
        }
        /// <summary>
        /// Update bars are appended like the initial ones. Because historicalDataEnd removes the
        /// subscription, updates that arrive after the end are dropped.
        /// </summary>
        public void historicalDataUpdate(int reqId, Bar bar)
        {
            lock (_historicalLocker)
            {
                if (_historicalSubscribers.ContainsKey(reqId))
                {
                    var requestedBars = _historicalSubscribers[reqId];
                    var newBar = BarFactory.Create(DateTime.ParseExact(bar.Time, new[] { yyyyMMdd_HHmmss, yyyyMMdd }, CultureInfo.InvariantCulture, DateTimeStyles.None), bar.Open, bar.High, bar.Low, bar.Close, (double)bar.Volume);
                    requestedBars.Add(newBar);
                }
            }
        }
        public void updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, int size, bool isSmartDepth) { }
        public void histogramData(int reqId, HistogramEntry[] data) { }
        public void rerouteMktDataReq(int reqId, int conId, string exchange) { }
        public void rerouteMktDepthReq(int reqId, int conId, string exchange) { }
        public void marketRule(int marketRuleId, PriceIncrement[] priceIncrements) { }
        public void pnl(int reqId, double dailyPnL, double unrealizedPnL, double realizedPnL) { }
        public void pnlSingle(int reqId, int pos, double dailyPnL, double unrealizedPnL, double realizedPnL, double value) { }
        public void historicalTicks(int reqId, HistoricalTick[] ticks, bool done) { }
        public void historicalTicksBidAsk(int reqId, HistoricalTickBidAsk[] ticks, bool done) { }
        public void historicalTicksLast(int reqId, HistoricalTickLast[] ticks, bool done) { }
        public void tickByTickAllLast(int reqId, int tickType, long time, double price, int size, TickAttribLast tickAttriblast, string exchange, string specialConditions) { }
        public void tickByTickBidAsk(int reqId, long time, double bidPrice, double askPrice, int bidSize, int askSize, TickAttribBidAsk tickAttribBidAsk) { }
        public void tickByTickMidPoint(int reqId, long time, double midPoint) { }
        public void orderBound(long orderId, int apiClientId, int apiOrderId) { }
        public void completedOrder(Contract contract, Order order, OrderState orderState) { }
        public void completedOrdersEnd() { }
        public void tickOptionComputation(int tickerId, int field, int tickAttrib, double impliedVolatility, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice) { }
        public void replaceFAEnd(int reqId, string text) { }
        public void tickOptionComputation(int tickerId, int field, double impliedVolatility, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice) { }
    }
}
