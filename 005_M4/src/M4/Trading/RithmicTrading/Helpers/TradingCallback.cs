/*
 * Turns R API callbacks into the application's own types. Quote callbacks become WrappedQuote
 * ticks; order reports, line updates and replays become OrderInfo updates; PnL records become
 * position or account updates; login alerts become connection changes. Each result is raised
 * through a C# event. Historical bars need a fixed order of calls: SubscribeHistory registers a
 * request with an empty buffer, Bar appends to that buffer while the request is registered, and
 * BarReplay drains it and raises OnHistoryReceived. The history buffers are shared between these
 * calls under one lock, while accounts, exchanges and trade routes accumulate as reported until
 * Reset clears them.
 */
using com.omnesys.omne.om;
using com.omnesys.rapi;
using CommonObjects;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Constants = com.omnesys.rapi.Constants;
using AccountInfo = M4.Trading.Base.Entries.AccountInfo;

namespace M4.Trading.RithmicTrading.Helpers
{
    public class TradingCallback : RCallbacks
    {
        #region Private Collections
        /// <summary>
        /// Trade routes whose status was up when reported; GetTradeRouteByExchange searches them.
        /// UpdateTradeRoute adds entries and only Reset removes them.
        /// </summary>
        private List<TradeRouteInfo> _tradeRoutes = new List<TradeRouteInfo>();

        /// <summary>
        /// Bars collected per pending history request. A key exists from SubscribeHistory until
        /// BarReplay or UnsubscribeHistory removes it, and Bar appends only while the key exists,
        /// so bars for unregistered requests are dropped.
        /// </summary>
        private readonly Dictionary<RithmicHistoryRequest, List<BarData>> _historicalSubscribers =
            new Dictionary<RithmicHistoryRequest, List<BarData>>();

        /// <summary>
        /// Guards _historicalSubscribers and the lists inside it, which Bar, BarReplay and the
        /// subscribe methods all read or change.
        /// </summary>
        private readonly object _historicalLocker = new object();
        #endregion Private Collections

        /// <summary>
        /// Accounts from the last non-empty account list the API reported; GetAccountById searches
        /// them.
        /// </summary>
        public List<com.omnesys.rapi.AccountInfo> Accounts { get; } = new List<com.omnesys.rapi.AccountInfo>();
        /// <summary>
        /// Exchange names in first-seen order, without duplicates, kept across ExchangeList calls
        /// until Reset.
        /// </summary>
        public List<string> Exchanges { get; } = new List<string>();

        #region Events
        /// <summary>
        /// Raised once per finished history request with the collected bars and, on failure, an
        /// error message.
        /// </summary>
        public event Action<RithmicHistoryRequest, HistoryRequestAnswer> OnHistoryReceived;
        #endregion Events

        #region RCallbacks Implementation

        #region Actual callbacks
        /// <summary>
        /// Ask-side tick: the quote's price and quantity are the ask price and size, its time is
        /// the Unix timestamp converted to local time, and bid fields are left unset.
        /// </summary>
        public override void AskQuote(AskInfo oInfo)
        {
            DateTime dateTime = DateTimeExt.FromUnixTime(oInfo.Ssboe).ToLocalTime();

            WrappedQuote quote = new WrappedQuote(symbol: oInfo.Symbol,
                price: oInfo.Price,
                quantity: oInfo.Size,
                timestamp: dateTime,
                ask: oInfo.Price,
                askSize: oInfo.Size);

            OnNewTick?.Invoke(quote);
        }

        /// <summary>
        /// Builds the same quote as AskQuote, from a best-ask update.
        /// </summary>
        public override void BestAskQuote(AskInfo oInfo)
        {
            DateTime dateTime = DateTimeExt.FromUnixTime(oInfo.Ssboe).ToLocalTime();

            WrappedQuote quote = new WrappedQuote(symbol: oInfo.Symbol,
                        price: oInfo.Price,
                        quantity: oInfo.Size,
                        timestamp: dateTime,
                        ask: oInfo.Price,
                        askSize: oInfo.Size);

            OnNewTick?.Invoke(quote);
        }

        /// <summary>
        /// Top-of-book update: both sides go into the quote, and the price, size and time come from
        /// whichever side has the later timestamp.
        /// </summary>
        public override void BestBidAskQuote(BidInfo oBid, AskInfo oAsk)
        {
            DateTime bidDateTime = DateTimeExt.FromUnixTime(oBid.Ssboe).ToLocalTime();
            DateTime askDateTime = DateTimeExt.FromUnixTime(oAsk.Ssboe).ToLocalTime();

            // The strict comparison sends ties to the ask. With equal timestamps the price is
            // oAsk.Price; with the bid one second later it is oBid.Price.
            double lastPrice = bidDateTime > askDateTime ? oBid.Price : oAsk.Price;
            int lastQuantity = bidDateTime > askDateTime ? oBid.Size : oAsk.Size;
            DateTime lastTime = bidDateTime > askDateTime ? bidDateTime : askDateTime;

            // The symbol is taken from the bid side.
            WrappedQuote quote = new WrappedQuote(symbol: oBid.Symbol,
                price: lastPrice,
                quantity: lastQuantity,
                timestamp: lastTime,
                ask: oAsk.Price,
                askSize: oAsk.Size,
                bid: oBid.Price,
                bidSize: oBid.Size);

            OnNewTick?.Invoke(quote);
        }

        /// <summary>
        /// Bid-side tick, mirroring the ask handlers: price and quantity are the bid price and
        /// size, and ask fields are left unset.
        /// </summary>
        public override void BestBidQuote(BidInfo oInfo)
        {
            DateTime dateTime = DateTimeExt.FromUnixTime(oInfo.Ssboe).ToLocalTime();

            WrappedQuote quote = new WrappedQuote(symbol: oInfo.Symbol,
                        price: oInfo.Price,
                        quantity: oInfo.Size,
                        timestamp: dateTime,
                        bid: oInfo.Price,
                        bidSize: oInfo.Size);

            OnNewTick?.Invoke(quote);
        }

        /// <summary>
        /// Builds the same quote as BestBidQuote, from a bid update.
        /// </summary>
        public override void BidQuote(BidInfo oInfo)
        {
            DateTime dateTime = DateTimeExt.FromUnixTime(oInfo.Ssboe).ToLocalTime();

            WrappedQuote quote = new WrappedQuote(symbol: oInfo.Symbol,
                        price: oInfo.Price,
                        quantity: oInfo.Size,
                        timestamp: dateTime,
                        bid: oInfo.Price,
                        bidSize: oInfo.Size);

            OnNewTick?.Invoke(quote);
        }

        /// <summary>
        /// This callback and the others down to TradeVolume return without acting, so the data they
        /// carry is not passed on.
        /// </summary>
        public override void BinaryContractList(BinaryContractListInfo oInfo)
        {
            return;
        }

        public override void ClosePrice(ClosePriceInfo oInfo)
        {
            return;
        }

        public override void ClosingIndicator(ClosingIndicatorInfo oInfo)
        {
            return;
        }

        public override void EndQuote(EndQuoteInfo oInfo)
        {
            return;
        }

        public override void EquityOptionStrategyList(EquityOptionStrategyListInfo oInfo)
        {
            return;
        }

        public override void HighPrice(HighPriceInfo oInfo)
        {
            return;
        }

        public override void LimitOrderBook(OrderBookInfo oInfo)
        {
            return;
        }

        public override void LowPrice(LowPriceInfo oInfo)
        {
            return;
        }

        public override void MarketMode(MarketModeInfo oInfo)
        {
            return;
        }

        public override void OpenInterest(OpenInterestInfo oInfo)
        {
            return;
        }

        public override void OpenPrice(OpenPriceInfo oInfo)
        {
            return;
        }

        public override void OptionList(OptionListInfo oInfo)
        {
            return;
        }

        public override void OpeningIndicator(OpeningIndicatorInfo oInfo)
        {
            return;
        }

        public override void PriceIncrUpdate(PriceIncrInfo oInfo)
        {
            return;
        }

        public override void RefData(RefDataInfo oInfo)
        {
            return;
        }

        public override void SettlementPrice(SettlementPriceInfo oInfo)
        {
            return;
        }

        public override void Strategy(StrategyInfo oInfo)
        {
            return;
        }

        public override void StrategyList(StrategyListInfo oInfo)
        {
            return;
        }

        public override void TradeCondition(TradeInfo oInfo)
        {
            return;
        }

        public override void TradePrint(TradeInfo oInfo)
        {
            return;
        }

        public override void TradeVolume(TradeVolumeInfo oInfo)
        {
            return;
        }

        /// <summary>
        /// Appends one historical bar to the buffer of the request passed as the bar's context.
        /// Bars whose context is not a RithmicHistoryRequest, or whose request is not registered,
        /// are ignored.
        /// </summary>
        public override void Bar(BarInfo oInfo)
        {
            if (oInfo.Context is RithmicHistoryRequest req)
            {
                lock (_historicalLocker)
                {
                    if (_historicalSubscribers.ContainsKey(req))
                    {
                        // The bar time defaults to the start timestamp in local time; when the API
                        // also supplies a yyyyMMdd date, that date replaces it.
                        DateTime date = DateTimeExt.FromUnixTime(oInfo.StartSsboe).ToLocalTime();
                        if (!String.IsNullOrEmpty(oInfo.SpecifiedDate))
                        {
                            DateTime.TryParseExact(oInfo.SpecifiedDate, "yyyyMMdd", CultureInfo.InvariantCulture,
                            DateTimeStyles.None, out date);
                        }


                        BarData newBar = BarFactory.Create(
                            barDateTime: date,
                            openPrice: oInfo.OpenPrice,
                            highPrice: oInfo.HighPrice,
                            lowPrice: oInfo.LowPrice,
                            closePrice: oInfo.ClosePrice,
                            volume: oInfo.Volume);
                        _historicalSubscribers[req].Add(newBar);
                    }
                }
            }
        }

        /// <summary>
        /// Ends a bar request. Under the lock the buffered bars are copied out and the request is
        /// removed, so later bars for it are dropped and a repeat subscription starts empty. The
        /// events are raised after the lock is released.
        /// </summary>
        public override void BarReplay(BarReplayInfo oInfo)
        {
            // A zero return code means success; any other code is turned into an error message
            // below.
            bool success = oInfo.RpCode == 0;

            if (oInfo.Context is RithmicHistoryRequest req)
            {
                List<BarData> barDatas = new List<BarData>();
                lock (_historicalLocker)
                {
                    if (_historicalSubscribers.ContainsKey(req))
                    {
                        barDatas.AddRange(_historicalSubscribers[req]);
                        _historicalSubscribers.Remove(req);
                    }
                }
                // The answer is built even when the request was not registered, and then it
                // carries an empty bar list.
                HistoryRequestAnswer response = new HistoryRequestAnswer(bars: barDatas);
                // On failure the bars gathered so far are still delivered with the error text, and
                // the same text is also raised through OnError.
                if (!success)
                {
                    string errMessage = OMErrors.OMgetErrorDesc(oInfo.RpCode);
                    response.ErrorMessage = errMessage;
                    OnError?.Invoke(errMessage);
                }
                OnHistoryReceived?.Invoke(req, response);

            }
        }

        /// <summary>
        /// This override and the three after it pass the call on to the base implementation.
        /// </summary>
        public override void Quote(QuoteInfo oInfo)
        {
            base.Quote(oInfo);
        }

        public override void OrderHistoryDates(OrderHistoryDatesInfo oInfo)
        {
            base.OrderHistoryDates(oInfo);
        }

        public override void QuoteReplay(QuoteReplayInfo oInfo)
        {
            base.QuoteReplay(oInfo);
        }

        public override void Quote(QuoteReport oReport)
        {
            base.Quote(oReport);
        }
        #region Connection events
        /// <summary>
        /// Carries error text; in this class it is raised only from BarReplay when a bar request
        /// fails.
        /// </summary>
        public event Action<string> OnError;
        /// <summary>
        /// Passes true after a completed login, and false after a failed login, a forced logout, or
        /// a closed or broken connection.
        /// </summary>
        public event Action<bool> ConnectionChanged;

        public override void Alert(AlertInfo oInfo)
        {
            // report only the login result and loss of the connection
            if (oInfo.AlertType == AlertType.LoginComplete ||
                    oInfo.AlertType == AlertType.LoginFailed ||
                    oInfo.AlertType == AlertType.ConnectionClosed ||
                    oInfo.AlertType == AlertType.ConnectionBroken ||
                    oInfo.AlertType == AlertType.ForcedLogout)
            {
                // Only LoginComplete counts as connected; the other four alert types all report
                // false.
                bool isConnected = oInfo.AlertType == AlertType.LoginComplete;

                // Handlers run on a thread-pool thread, so the callback thread does not wait for
                // them.
                Task.Run(() => ConnectionChanged?.Invoke(isConnected));
            }
        }
        #endregion Connection events

        /// <summary>
        /// Raised synchronously on the callback thread for every ask, bid and best bid/ask update.
        /// </summary>
        public event Action<WrappedQuote> OnNewTick;

        /// <summary>
        /// Adds each reported exchange not already present. Contains scans the list for every name,
        /// and the list is not cleared between calls.
        /// </summary>
        public override void ExchangeList(ExchangeListInfo oInfo)
        {
            foreach (string s in oInfo.Exchanges)
            {
                if (!Exchanges.Contains(s))
                {
                    Exchanges.Add(s);
                }
            }
        }

        /// <summary>
        /// Raised with the searched exchange and the symbol of the first instrument found, or null
        /// when the search found none.
        /// </summary>
        public event Action<string, string> InstrumentSearchCompleted;
        public override void InstrumentSearch(InstrumentSearchInfo oInfo)
        {

            InstrumentSearchCompleted?.Invoke(oInfo.Exchange, oInfo.Instruments.FirstOrDefault()?.Symbol);
        }

        public override void TradeReplay(TradeReplayInfo oInfo)
        {
        }

        /// <summary>
        /// An empty account list leaves the stored accounts unchanged. A non-empty list replaces
        /// them and raises AccountUpdated for each account in turn.
        /// </summary>
        public override void AccountList(AccountListInfo oInfo)
        {
            if (oInfo.Accounts.Count > 0)
            {
                Accounts.Clear();
                foreach (com.omnesys.rapi.AccountInfo account in oInfo.Accounts)
                {
                    Accounts.Add(account);
                    UpdateAccount(account);
                }
            }
        }

        public override void AccountUpdate(AccountUpdateInfo oInfo)
        {
            UpdateAccount(oInfo.Account);
        }

        public override void PasswordChange(PasswordChangeInfo oInfo)
        {
            return;
        }

        public override void ProductRmsList(ProductRmsListInfo oInfo)
        {
            return;
        }

        /// <summary>
        /// Each replayed execution is converted like a live fill and raised with BeginInvoke, so
        /// the loop does not wait for handlers to finish.
        /// </summary>
        public override void ExecutionReplay(ExecutionReplayInfo oInfo)
        {
            foreach (var item in oInfo.Executions)
            {
                var managerOrder = FromFillReport(item);
                OrderUpdated?.BeginInvoke(managerOrder, null, null);
            }
        }

        /// <summary>
        /// Live order-line updates are raised synchronously, unlike the replay handlers.
        /// </summary>
        public override void LineUpdate(LineInfo oInfo)
        {
            var managerOrder = FromLineInfo(oInfo);
            OrderUpdated?.Invoke(managerOrder);
        }

        /// <summary>
        /// Open-order and order replays convert one line at a time and raise each result
        /// asynchronously, as ExecutionReplay does.
        /// </summary>
        public override void OpenOrderReplay(OrderReplayInfo oInfo)
        {
            foreach (var item in oInfo.Orders)
            {
                var managerOrder = FromLineInfo(item);
                OrderUpdated?.BeginInvoke(managerOrder, null, null);
            }
        }

        public override void OrderReplay(OrderReplayInfo oInfo)
        {
            foreach (var item in oInfo.Orders)
            {
                var managerOrder = FromLineInfo(item);
                OrderUpdated?.BeginInvoke(managerOrder, null, null);
            }
        }

        public override void SingleOrderReplay(SingleOrderReplayInfo oInfo)
        {
            return;
        }

        /// <summary>
        /// Single route updates and route lists both go through UpdateTradeRoute, which keeps only
        /// routes reported as up.
        /// </summary>
        public override void TradeRoute(TradeRouteInfo oInfo)
        {
            UpdateTradeRoute(oInfo);
        }

        public override void TradeRouteList(TradeRouteListInfo oInfo)
        {
            foreach (var item in oInfo.TradeRoutes)
            {
                UpdateTradeRoute(item);
            }
        }

        /// <summary>
        /// UpdatePnL sends each PnL record to either a position update or an account update.
        /// </summary>
        public override void PnlReplay(PnlReplayInfo oInfo)
        {
            foreach (var item in oInfo.PnlInfoList)
            {
                UpdatePnL(item);
            }
        }

        public override void PnlUpdate(PnlInfo oInfo)
        {
            UpdatePnL(oInfo);
        }

        public override void SodUpdate(SodReport oReport)
        {
            return;
        }

        #region OrderUpdate Events
        /// <summary>
        /// Account snapshots from account lists, account updates and account-level PnL.
        /// </summary>
        public event Action<AccountInfo> AccountUpdated;

        /// <summary>
        /// Position snapshots built from symbol-level PnL records.
        /// </summary>
        public event Action<PositionInfo> PositionUpdated;

        /// <summary>
        /// Order snapshots from order reports, line updates and replays; each is a new OrderInfo,
        /// not a change to a stored order.
        /// </summary>
        public event Action<OrderInfo> OrderUpdated;
        #endregion OrderUpdate Events

        /// <summary>
        /// A bust keeps the fields from FromOrderReport, but its close time comes from the trade
        /// date rather than the report timestamp.
        /// </summary>
        public override void BustReport(OrderBustReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            // TradeDate is parsed as yyyyMMdd, as in FromFillReport.
            managerOrder.ClosedTime = DateTime.ParseExact(oReport.TradeDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void CancelReport(OrderCancelReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            // FromOrderReport does not set Status, so cancel and reject reports set it here, while
            // the other report handlers keep the OrderInfo default.
            managerOrder.Status = OrderStatus.Cancelled;
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void FailureReport(OrderFailureReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            // The report type goes where ToOrderStatus expects a completion reason. ToOrderStatus
            // checks that argument against the failure report-type constant, so a failure report
            // gives Rejected unless its status matched an earlier branch. The result is raised
            // asynchronously.
            managerOrder.Status = ToOrderStatus(oReport.Status, oReport.ReportType);
            OrderUpdated?.BeginInvoke(managerOrder, null, null);
        }

        public override void FillReport(OrderFillReport oReport)
        {
            var managerOrder = FromFillReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void ModifyReport(OrderModifyReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            // FromOrderReport leaves Quantity unset; a modify report supplies the new size.
            managerOrder.Quantity = oReport.NewSize;
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void NotCancelledReport(OrderNotCancelledReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void NotModifiedReport(OrderNotModifiedReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void OtherReport(OrderReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void RejectReport(OrderRejectReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            managerOrder.Status = OrderStatus.Rejected;
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void StatusReport(OrderStatusReport oReport)
        {
            var managerOrder = FromStatusReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void TradeCorrectReport(OrderTradeCorrectReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            // The trade date replaces any Open time copied from the context order.
            managerOrder.Open = DateTime.ParseExact(oReport.TradeDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void TriggerPulledReport(OrderTriggerPulledReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        public override void TriggerReport(OrderTriggerReport oReport)
        {
            var managerOrder = FromOrderReport(oReport);
            OrderUpdated?.Invoke(managerOrder);
        }

        #endregion Actual callbacks

        #region Private helper methods

        /// <summary>
        /// A record with a symbol describes a position and is raised synchronously. A record
        /// without one is account-level and is raised with BeginInvoke, so the caller does not
        /// wait.
        /// </summary>
        private void UpdatePnL(PnlInfo info)
        {
            // update position
            if (info.Symbol != null)
            {
                var managerPosition = GetPositionFromPnlInfo(info);
                PositionUpdated?.Invoke(managerPosition);
            }
            // update account
            else
            {
                var managerAccount = GetAccountFromPnlInfo(info);
                AccountUpdated?.BeginInvoke(managerAccount, null, null);
            }
        }

        /// <summary>
        /// Only the account id, plus the currency when risk information is present, is carried
        /// over.
        /// </summary>
        private void UpdateAccount(com.omnesys.rapi.AccountInfo acc)
        {
            var managerAccount = new AccountInfo(acc.AccountId);
            if (acc.RmsInfo != null)
                managerAccount.Currency = acc.RmsInfo.Currency;

            AccountUpdated?.Invoke(managerAccount);
        }

        private void UpdateTradeRoute(TradeRouteInfo info)
        {
            // Routes with any other status are not stored, and a route already in the list is not
            // added again; routes are never removed here.
            if (!_tradeRoutes.Contains(info) && info.Status == Constants.TRADE_ROUTE_STATUS_UP)
                _tradeRoutes.Add(info);
        }

        /// <summary>
        /// Converts an order line to OrderInfo. PositionId joins the account id and symbol with a
        /// dot, so account ACC and symbol SYM give ACC.SYM, the same form GetPositionFromPnlInfo
        /// builds. Any buy/sell value other than the buy constant maps to Sell.
        /// </summary>
        private OrderInfo FromLineInfo(LineInfo oInfo)
        {
            var result = new OrderInfo
            {
                AccountId = oInfo.Account.AccountId,
                ExchangeOrderId = oInfo.OrderNum,
                Side = oInfo.BuySellType == com.omnesys.rapi.Constants.BUY_SELL_TYPE_BUY ? OrderSide.Buy : OrderSide.Sell,
                Symbol = oInfo.Symbol,
                FilledQuantity = oInfo.Filled,
                Quantity = oInfo.QuantityToFill,
                TIF = ToExpiration(oInfo.OrderDuration),
                Status = ToOrderStatus(oInfo.Status, oInfo.CompletionReason),
                Type = ToOrderType(oInfo.OrderType),
                PositionId = oInfo.Account.AccountId + "." + oInfo.Symbol,

            };

            // When the line's context is an OrderInfo, its local ids, group, automated type and
            // open time are copied onto the result.
            if (oInfo.Context is OrderInfo order)
            {
                result.AutomatedOrderType = order.AutomatedOrderType;
                result.Group = order.Group;
                result.LocalOrderId = order.LocalOrderId;
                result.LocalParentOrderId = order.LocalParentOrderId;
                result.Open = order.Open;
            }


            // A NaN price leaves the matching field at its default.
            if (!Double.IsNaN(oInfo.AvgFillPrice))
            {
                result.AvgFillPrice = (decimal)oInfo.AvgFillPrice;
            }

            if (!Double.IsNaN(oInfo.PriceToFill))
            {
                // The price to fill is copied as a limit price only for Limit and StopLimit
                // orders; Market and Stop orders leave it out.
                if (result.Type == OrderType.Limit || result.Type == OrderType.StopLimit)
                {
                    result.LimitPrice = (decimal)oInfo.PriceToFill;
                }
            }

            if (!Double.IsNaN(oInfo.TriggerPrice))
            {
                result.StopPrice = (decimal)oInfo.TriggerPrice;
            }

            if (!String.IsNullOrEmpty(oInfo.OriginalOrderNum))
            {
                result.ExchangeLinkedOrderId = oInfo.OriginalOrderNum;
            }

            return result;
        }

        /// <summary>
        /// Shared conversion for every order report. It copies the common fields, the context
        /// order's data and the average fill price, and sets ClosedTime from the report timestamp
        /// without the ToLocalTime step the quote handlers use. Status and Quantity are left for
        /// callers to set.
        /// </summary>
        private OrderInfo FromOrderReport(OrderReport oReport)
        {
            var result = new OrderInfo
            {
                AccountId = oReport.Account.AccountId,
                ExchangeOrderId = oReport.OrderNum,
                Side = oReport.BuySellType == com.omnesys.rapi.Constants.BUY_SELL_TYPE_BUY ? OrderSide.Buy : OrderSide.Sell,
                Symbol = oReport.Symbol,
                FilledQuantity = oReport.FillSize,
                TIF = ToExpiration(oReport.OrderDuration),
                Message = oReport.Text,
                Type = ToOrderType(oReport.OrderType),
                PositionId = oReport.Account.AccountId + "." + oReport.Symbol
            };

            if (oReport.Context is OrderInfo)
            {
                var order = oReport.Context as OrderInfo;
                result.AutomatedOrderType = order.AutomatedOrderType;
                result.Group = order.Group;
                result.LocalOrderId = order.LocalOrderId;
                result.LocalParentOrderId = order.LocalParentOrderId;
                result.Open = order.Open;
            }


            if (!String.IsNullOrEmpty(oReport.OriginalOrderNum))
            {
                result.ExchangeLinkedOrderId = oReport.OriginalOrderNum;
            }
            if (!Double.IsNaN(oReport.AvgFillPrice))
            {
                result.AvgFillPrice = (decimal)oReport.AvgFillPrice;
            }

            result.ClosedTime = DateTimeExt.FromUnixTime(oReport.Ssboe);

            return result;
        }

        /// <summary>
        /// The fill time comes from the yyyyMMdd trade date when present, which gives midnight of
        /// that day; otherwise it is the report timestamp already set by FromOrderReport.
        /// </summary>
        private OrderInfo FromFillReport(OrderFillReport oReport)
        {
            var result = FromOrderReport(oReport);
            if (!String.IsNullOrEmpty(oReport.TradeDate))
                result.ClosedTime = DateTime.ParseExact(oReport.TradeDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            else
                result.ClosedTime = DateTimeExt.FromUnixTime(oReport.Ssboe);

            return result;
        }

        private OrderInfo FromStatusReport(OrderStatusReport oReport)
        {
            return FromOrderReport(oReport);
        }

        /// <summary>
        /// Builds a position from a symbol-level PnL record. Each optional value is copied only
        /// when its Use flag is set; otherwise the field keeps its default.
        /// </summary>
        private PositionInfo GetPositionFromPnlInfo(PnlInfo oInfo)
        {
            var result = new PositionInfo
            {
                AccountId = oInfo.Account.AccountId,
                Symbol = oInfo.Symbol,
                PositionId = oInfo.Account.AccountId + "." + oInfo.Symbol
            };

            if (oInfo.AvgOpenFillPrice.Use)
            {
                result.AvgFillPrice = Convert.ToDecimal(oInfo.AvgOpenFillPrice.Value);
            }

            if (oInfo.OpenPnl.Use)
            {
                result.UnrealizedPnL = Convert.ToDecimal(oInfo.OpenPnl.Value);
            }

            if (oInfo.Position.Use)
            {
                result.Quantity = Convert.ToDecimal(oInfo.Position.Value);
            }

            return result;
        }

        /// <summary>
        /// Account-level PnL fills only buying power and cash value, each only when its Use flag is
        /// set.
        /// </summary>
        private AccountInfo GetAccountFromPnlInfo(PnlInfo oInfo)
        {
            var result = new AccountInfo
            {
                Id = oInfo.Account.AccountId
            };

            if (oInfo.AvailableBuyingPower.Use)
            {
                result.BuyingPower = Convert.ToDecimal(oInfo.AvailableBuyingPower.Value);
            }

            if (oInfo.AccountBalance.Use)
            {
                result.CashValue = Convert.ToDecimal(oInfo.AccountBalance.Value);
            }

            return result;
        }

        /// <summary>
        /// Unrecognized order type strings map to Market, as the market constant does.
        /// </summary>
        private OrderType ToOrderType(string orderType)
        {
            OrderType result = OrderType.Market;
            if (orderType == com.omnesys.rapi.Constants.ORDER_TYPE_MARKET)
            {
                result = OrderType.Market;
            }
            else if (orderType == com.omnesys.rapi.Constants.ORDER_TYPE_LIMIT)
            {
                result = OrderType.Limit;
            }
            else if (orderType == com.omnesys.rapi.Constants.ORDER_TYPE_STOP_MARKET)
            {
                result = OrderType.Stop;
            }
            else if (orderType == com.omnesys.rapi.Constants.ORDER_TYPE_STOP_LIMIT)
            {
                result = OrderType.StopLimit;
            }
            return result;
        }

        /// <summary>
        /// Branches are tried in order and the first match wins, so the status-only groups come
        /// before the completion-reason checks. A partial status with a reject reason gives
        /// PartialFill. A complete status with a cancel reason gives Cancelled, and a complete
        /// status with an unmatched reason gives Unknown.
        /// </summary>
        private OrderStatus ToOrderStatus(string status, string completionReason)
        {
            OrderStatus result = OrderStatus.Unknown;
            if (status == Constants.LINE_STATUS_PARTIAL)
            {
                result = OrderStatus.PartialFill;
            }
            else if (status == Constants.LINE_STATUS_CANCEL_PENDING ||
                status == Constants.LINE_STATUS_MODIFY_PENDING ||
                status == Constants.LINE_STATUS_MOD_TRIGGER_PENDING ||
                status == Constants.LINE_STATUS_OPEN_PENDING ||
                status == Constants.LINE_STATUS_TRIGGER_PENDING)
            {
                result = OrderStatus.Pending;
            }
            else if (status == Constants.LINE_STATUS_OPEN ||
                status == Constants.LINE_STATUS_ORDER_SENT_TO_EXCH ||
                status == Constants.LINE_STATUS_ORDER_RECEIVED ||
                status == Constants.LINE_STATUS_ORDER_RCVD_BY_EXCH_GWAY ||
                status == Constants.LINE_STATUS_MODIFIED ||
                status == Constants.LINE_STATUS_MODIFY_SENT_TO_EXCH ||
                status == Constants.LINE_STATUS_MODIFY_RECEIVED ||
                status == Constants.LINE_STATUS_MODIFY_RCVD_BY_EXCH_GWAY)
            {
                result = OrderStatus.Working;
            }

            else if (status == Constants.LINE_STATUS_CANCEL_FAILED ||
                status == Constants.LINE_STATUS_MODIFY_FAILED ||
                completionReason == Constants.COMPLETION_REASON_REJECT ||
                completionReason == Constants.COMPLETION_REASON_FAILURE ||
                completionReason == Constants.REPORT_TYPE_FAILURE)
            {
                result = OrderStatus.Rejected;
            }
            else if (status == Constants.LINE_STATUS_CANCEL_RCVD_BY_EXCH_GWAY ||
                status == Constants.LINE_STATUS_CANCEL_RECEIVED ||
                status == Constants.LINE_STATUS_CANCEL_SENT_TO_EXCH ||
                completionReason == Constants.COMPLETION_REASON_CANCEL)
            {
                result = OrderStatus.Cancelled;
            }
            else if (status == Constants.LINE_STATUS_COMPLETE
                && completionReason == Constants.COMPLETION_REASON_FILL)
            {
                result = OrderStatus.Filled;
            }

            return result;
        }

        /// <summary>
        /// GTC, IOC and FOK map directly; any other duration, null included, gives Day.
        /// </summary>
        private Expiration ToExpiration(string orderDuration)
        {
            if (orderDuration == com.omnesys.rapi.Constants.ORDER_DURATION_GTC)
            {
                return Expiration.GTC;
            }
            else if (orderDuration == com.omnesys.rapi.Constants.ORDER_DURATION_IOC)
            {
                return Expiration.IOC;
            }
            else if (orderDuration == com.omnesys.rapi.Constants.ORDER_DURATION_FOK)
            {
                return Expiration.FOK;
            }
            return Expiration.Day;
        }

        public com.omnesys.rapi.AccountInfo GetAccountById(string id)
        {
            // List.Find returns null when no stored account has the id.
            return Accounts.Find(x => x.AccountId == id);
        }

        public string GetTradeRouteByExchange(string exchange)
        {
            // A route for the exchange must already have been stored by a route update; the first
            // match is used.
            return _tradeRoutes.Find(x => x.Exchange == exchange).TradeRoute;
        }

        /// <summary>
        /// Must be called before the bar request is sent, because Bar ignores unregistered
        /// requests. Returns false and leaves the existing buffer as it is when the same request is
        /// already pending.
        /// </summary>
        public bool SubscribeHistory(RithmicHistoryRequest request)
        {
            bool result = false;
            lock (_historicalLocker)
            {
                if (!_historicalSubscribers.ContainsKey(request))
                {
                    _historicalSubscribers.Add(request, new List<BarData>());
                    result = true;
                }
            }
            return result;

        }
        /// <summary>
        /// Drops the request and any bars buffered for it. Later bars for it are ignored, but a
        /// later BarReplay still raises OnHistoryReceived with no bars.
        /// </summary>
        public void UnsubscribeHistory(RithmicHistoryRequest req)
        {
            lock (_historicalLocker)
            {
                if (_historicalSubscribers.ContainsKey(req))
                {
                    _historicalSubscribers.Remove(req);
                }
            }

        }
        #endregion Private helper methods

        #endregion RCallbacks Implementation

        #region Clearing
        /// <summary>
        /// Clears accounts, routes and exchanges so they can be filled again; pending history
        /// requests and event handlers are not touched.
        /// </summary>
        public void Reset()
        {
            Accounts.Clear();
            _tradeRoutes.Clear();
            Exchanges.Clear();
        }
        #endregion
    }
}
