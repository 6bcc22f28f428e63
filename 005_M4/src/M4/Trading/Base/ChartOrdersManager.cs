/*
 * Keeps order, trade and position lines on a StockChartX chart in step with reports from the
 * trading layer, and turns clicks on those lines back into trading requests. UpdateOrder and
 * UpdatePosition are the entry points. They filter by TradeSymbol and the Show flags, store the
 * item in dictionaries keyed "broker|LocalOrderId" or "broker|symbol", and then either draw a new
 * line or update the existing one. UpdatePrice recomputes profit for every drawn position. The
 * constructor hooks the chart's CloseOrder, ChangeOrderPrice and ClosePosition events, whose
 * handlers parse those same keys and call TradingManager; Dispose unhooks them. Two lock objects
 * guard the order dictionary and the pair of position dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using CommonObjects;
using M4.Trading.Base.Entries;
using M4.Chart;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using M4.Trading.Base.Enums;

namespace M4.Trading.Base
{
    public class ChartOrdersManager : IDisposable
    {
        #region Private fields

        /// <summary>
        /// Orders currently drawn, keyed "broker|LocalOrderId", guarded by _orderLocker. On the
        /// next report for the same key, the stored value is checked to see whether the order has
        /// just become executed.
        /// </summary>
        private Dictionary<string, OrderInfo> _ordersOnChart;

        /// <summary>
        /// Positions currently drawn, keyed "broker|symbol", guarded by _positionLocker.
        /// ChartPositionInfo also carries the last PL pushed to the chart, so UpdatePrice can skip
        /// values that have not changed.
        /// </summary>
        private Dictionary<string, ChartPositionInfo> _positionsOnChart;

        /// <summary>
        /// Per position key, whether a close has already been requested from the chart. Every
        /// position update resets it to false, and it is removed together with the position.
        /// </summary>
        private Dictionary<string, bool> _positionsCloseWithChart;

        /// <summary>
        /// Guards _ordersOnChart only.
        /// </summary>
        private object _orderLocker;

        /// <summary>
        /// Guards both position dictionaries, so they always change together.
        /// </summary>
        private object _positionLocker;

        private IDataManager _dataManager;

        private TradingManager _tradingManager;

        private ctlChart _chart;

        #endregion Private fields

        #region Public properties

        public bool ShowPositionsOnChart { get; set; }

        public bool ShowOrdersOnChart { get; set; }

        public bool ShowTradesOnChart { get; set; }

        /// <summary>
        /// Used as the broker part of every key built while drawing, updating and pricing. It is
        /// also passed to GetBrokerNameByAccount when looking up the peg symbol.
        /// </summary>
        public string CurrentBroker { get; set; }

        /// <summary>
        /// Only orders and positions whose Symbol equals this value are drawn; reports for other
        /// symbols remove any existing line.
        /// </summary>
        public string TradeSymbol { get; set; }

        /// <summary>
        /// Feed for last-price requests. If it is empty, market orders and unfilled positions are
        /// drawn at price 0.
        /// </summary>
        public string DataFeed { get; set; }

        /// <summary>
        /// Zero means the chart's ScalePrecision is used instead.
        /// </summary>
        public int DecimalsCountSymbol { get; set; }

        #endregion Public properties

        #region Constructor

        /// <summary>
        /// Subscribes to the chart's line events, so Dispose must be called to detach them.
        /// </summary>
        public ChartOrdersManager(ctlChart chart, TradingManager tradingManager, IDataManager dataManager)
        {
            _ordersOnChart = new Dictionary<string, OrderInfo>();
            _positionsOnChart = new Dictionary<string, ChartPositionInfo>();
            _positionsCloseWithChart = new Dictionary<string, bool>();
            _orderLocker = new object();
            _positionLocker = new object();

            _tradingManager = tradingManager;
            _dataManager = dataManager;
            _chart = chart;
            _chart.StockChartX1.CloseOrder += StockChartX1_CloseOrder;
            _chart.StockChartX1.ChangeOrderPrice += StockChartX1_ChangeOrderPrice;
            _chart.StockChartX1.ClosePosition += StockChartX1_ClosePosition;
        }

        #endregion Constructor

        #region public methods

        /// <summary>
        /// Reconciles one order report with the chart. Example: a working limit order on
        /// TradeSymbol with ShowOrdersOnChart is drawn as an order line. When a later report shows
        /// it executed, that line is removed, and a trade line is drawn only if ShowTradesOnChart
        /// is set.
        /// </summary>
        public void UpdateOrder(string brokerName, OrderInfo order)
        {
            // A non-executed order with a negative integer ExchangeOrderId is ignored: it is
            // neither drawn nor removed.
            if (order.ExchangeOrderId is int ioid && ioid < 0 && !order.IsExecuted())
                return;

            var needRemove = true;
            var uniqueId = UniqueOrderId(brokerName, order);
            OrderInfo ohlc = null;
            lock (_orderLocker)
            {
                if (_ordersOnChart.ContainsKey(uniqueId))
                    ohlc = _ordersOnChart[uniqueId];
            }
            var isOrderExist = ohlc != null;

            if (order.Symbol == TradeSymbol)
            {
                // if we work with trades we need to remove the order when it becomes a trade
                bool isExecuted = order.IsExecuted();
                // The stored copy was working but the report says executed, so the working line is
                // dropped first. isOrderExist then becomes false, and DrawOrder below draws the
                // trade line fresh.
                if (isExecuted && isOrderExist
                    && !ohlc.IsExecuted())
                {
                    RemoveOrder(uniqueId);
                    isOrderExist = false;
                }

                var isActive = order.IsActive();

                if (((isActive && ShowOrdersOnChart) || (isExecuted && ShowTradesOnChart)))
                {
                    lock (_orderLocker)
                    {
                        _ordersOnChart[uniqueId] = order.Clone();
                    }

                    // An executed order already on the chart is not redrawn; only active orders
                    // get their price, quantity and TIF refreshed.
                    if (!isOrderExist)
                        DrawOrder(order, isExecuted);
                    else if (isActive)
                        UpdateOrder(order);

                    needRemove = false;
                }
            }

            // Reached for other symbols, for orders hidden by the Show flags, or for orders that
            // are neither active nor executed.
            if (needRemove && isOrderExist)
                RemoveOrder(uniqueId);
        }

        /// <summary>
        /// Removes the chart line and then the dictionary entry. It is also used by the CloseOrder
        /// handler for orders TradingManager no longer returns.
        /// </summary>
        private void RemoveOrder(string uniqueId)
        {
            _chart.StockChartX1.RemoveObject(ObjectType.otOrderLine, uniqueId);
            lock (_orderLocker) { _ordersOnChart.Remove(uniqueId); }
        }

        /// <summary>
        /// Reconciles one position report. A fresh ChartPositionInfo replaces the stored one on
        /// every report, which drops the previous PL, so the next UpdatePrice pushes PL again.
        /// Resetting the close flag to false re-enables the chart's close click.
        /// </summary>
        public void UpdatePosition(string brokerName, PositionInfo position)
        {
            string uniqueId = UniquePositionId(brokerName, position);
            bool isExist;

            lock (_positionLocker)
                isExist = _positionsOnChart.ContainsKey(uniqueId);

            bool needRemove = true;
            if (position.Symbol == TradeSymbol)
            {
                // Closed positions, or all positions when ShowPositionsOnChart is off, fall
                // through to removal.
                if (!position.Closed && ShowPositionsOnChart)
                {
                    lock (_positionLocker)
                    {
                        _positionsOnChart[uniqueId] = new ChartPositionInfo { Position = position };
                        _positionsCloseWithChart[uniqueId] = false;
                    }

                    if (!isExist)
                        DrawPosition(position);
                    else
                        UpdatePosition(position);

                    needRemove = false;
                }
            }

            if (needRemove && isExist)
            {
                _chart.StockChartX1.RemoveObject(ObjectType.otPositionLine, uniqueId);
                lock (_positionLocker)
                {
                    _positionsOnChart.Remove(uniqueId);
                    _positionsCloseWithChart.Remove(uniqueId);
                }
            }
        }

        /// <summary>
        /// Returns true when any position's PL changed, so the caller knows to refresh the chart.
        /// PL is a per-unit price difference, not multiplied by quantity. Example: average 100 and
        /// last 101.5 gives 1.5 for a long (green) and -1.5 for a short (red). A PL of exactly 0 is
        /// colored red, because only pl &gt; 0 is green.
        /// </summary>
        public bool UpdatePrice(double lastPrice)
        {
            // Zero or negative prices change nothing.
            if (lastPrice <= 0)
                return false;

            var needUpdateChart = false;

            // Copies the values under the lock so the chart calls below run without holding it.
            List<ChartPositionInfo> tempList = new List<ChartPositionInfo>();
            lock (_positionLocker)
            {
                tempList.AddRange(_positionsOnChart.Values);
            }
            foreach (var position in tempList)
            {
                // The key is rebuilt from CurrentBroker, not from the broker the position was
                // reported under.
                var uniqueId = UniquePositionId(CurrentBroker, position.Position);
                var avgPrice = (double)position.Position.AvgFillPrice;
                // Positions without a fill price have no PL yet and keep their current display.
                if (avgPrice <= 0)
                    continue;
                // A quantity of zero or less takes the short branch.
                var isLong = position.Position.Quantity > 0;
                double pl = 0;
                if (isLong)
                    pl = lastPrice - avgPrice;
                else
                    pl = avgPrice - lastPrice;
                if (position.PL != pl)
                {
                    position.PL = pl;
                    needUpdateChart = true;
                    _chart.StockChartX1.SetPositionPL(uniqueId, pl);
                    _chart.StockChartX1
                        .set_PositionColor(uniqueId, OrderPositionColorType.opcDifferencePriceBackColor,
                        pl > 0 ? StockChartXHelper.GreenColor : StockChartXHelper.RedColor);
                }
            }

            return needUpdateChart;
        }

        /// <summary>
        /// Clears orders, trades and positions, then refreshes the chart once at the end.
        /// </summary>
        public void ClearAll()
        {
            ClearOrders();
            ClearTrades();
            ClearPositions();
            _chart.TryUpdateChart();
        }

        /// <summary>
        /// Removes only non-executed orders, leaving trade lines. ToList snapshots the matches so
        /// entries can be removed while looping.
        /// </summary>
        public void ClearOrders()
        {
            lock (_orderLocker)
                foreach (KeyValuePair<string, OrderInfo> order in _ordersOnChart.Where(o => !o.Value.IsExecuted()).ToList())
                {
                    _chart.StockChartX1.RemoveObject(ObjectType.otOrderLine, order.Key);
                    _ordersOnChart.Remove(order.Key);
                }
        }

        /// <summary>
        /// Mirror of ClearOrders: removes executed orders only.
        /// </summary>
        public void ClearTrades()
        {
            lock (_orderLocker)
                foreach (KeyValuePair<string, OrderInfo> order in _ordersOnChart.Where(o => o.Value.IsExecuted()).ToList())
                {
                    _chart.StockChartX1.RemoveObject(ObjectType.otOrderLine, order.Key);
                    _ordersOnChart.Remove(order.Key);
                }
        }

        /// <summary>
        /// Also clears the close flags, so no stale close request survives.
        /// </summary>
        public void ClearPositions()
        {
            lock (_positionLocker)
            {
                foreach (string key in _positionsOnChart.Keys)
                    _chart.StockChartX1.RemoveObject(ObjectType.otPositionLine, key);
                _positionsOnChart.Clear();
                _positionsCloseWithChart.Clear();
            }
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Executed orders get a trade line. Working orders get an order line, and automated ones
        /// (type above None) also get a group label showing the type name and TIF. The async
        /// DrawOrder is not awaited, so for a market order the group label calls below run before
        /// AddOrder, which waits for the last price.
        /// </summary>
        private void DrawOrder(OrderInfo order, bool isExecuted)
        {
            string uniqueId = UniqueOrderId(CurrentBroker, order);
            if (isExecuted)
            {
                DrawExecutedOrder(order, uniqueId);
                return;
            }
            DrawOrder(order, uniqueId);

            if (order.AutomatedOrderType > AutomatedOrderType.None)
            {
                var name = $"{order.AutomatedOrderType}";
                _chart.StockChartX1.set_ShowGroupOrders(uniqueId, true);
                _chart.StockChartX1.SetOrderTIF(uniqueId, order.TIF.ToString());
                _chart.StockChartX1.SetGroupOrdersName(uniqueId, name);

                var isOSO = order.AutomatedOrderType == AutomatedOrderType.OSO;
                // Bracket and OSO labels get fixed fore and back color pairs; other automated
                // types keep the chart's label colors.
                if (order.AutomatedOrderType == AutomatedOrderType.Bracket || isOSO)
                {
                    var backColor = isOSO ? System.Drawing.ColorTranslator.FromHtml("#004F62") : ColorTranslator.FromHtml("#FF3300"); ;
                    var foreColor = isOSO ? System.Drawing.ColorTranslator.FromHtml("#D2F7FF") : ColorTranslator.FromHtml("#FFFFFF"); ;
                    _chart.StockChartX1.set_OrderColor(uniqueId, OrderPositionColorType.opcGroupOrdersNameForeColor, foreColor.ToUint());
                    _chart.StockChartX1.set_OrderColor(uniqueId, OrderPositionColorType.opcGroupOrdersNameBackColor, backColor.ToUint());
                }
            }
        }

        /// <summary>
        /// Draws a trade line from bar 0 to one past the last bar dated at or before the later of
        /// Open and ClosedTime. Example: that time falls between bars 4 and 5, so FindLastIndex
        /// returns 4 and toBar is 5. If no bar qualifies (index -1 gives 0) or the time is
        /// MinValue, the line runs to RecordsCount.
        /// </summary>
        private void DrawExecutedOrder(OrderInfo order, string uniqueId)
        {
            var time = order.Open > order.ClosedTime ? order.Open : order.ClosedTime;
            var toBar = _chart.SymbolsManager.Dates.FindLastIndex(x => x <= time) + 1;
            if (toBar == 0 || time == DateTime.MinValue)
                toBar = _chart.SymbolsManager.RecordsCount;
            var fromBar = 0;
            var text = $"{order.Side} {order.FilledQuantity} @ {order.AvgFillPrice}";
            // True for buys and false for sells; sets the direction the chart draws the trade
            // with.
            var lineDirection = order.Side == OrderSide.Buy;
            var openPrice = (double)order.AvgFillPrice;
            _chart.StockChartX1.AddExecuteOrder(uniqueId, fromBar, toBar, openPrice, lineDirection, text);
        }

        /// <summary>
        /// Picks the price by type: Stop and MIT use StopPrice; Limit and StopLimit use LimitPrice
        /// with a CornflowerBlue type badge; Market uses the feed's last price. Any other type is
        /// drawn at 0 with a black badge. Being async void with an empty catch, any failure,
        /// including the price request, is swallowed and the caller never learns of it.
        /// </summary>
        private async void DrawOrder(OrderInfo order, string uniqueId)
        {
            try
            {
                double openPrice = 0;
                Color color = Color.Black;

                switch (order.Type)
                {
                    case OrderType.Stop:
                    case OrderType.MIT:
                        openPrice = (double)order.StopPrice;
                        break;
                    case OrderType.Limit:
                    case OrderType.StopLimit:
                        openPrice = (double)order.LimitPrice;
                        color = Color.CornflowerBlue;
                        break;
                    case OrderType.Market:
                        openPrice = await GetLastPrice();
                        break;
                }
                var fromBar = 0;
                // Quantity is truncated to int for the chart.
                var quantity = (int)order.Quantity;
                var side = order.Side.ToString();
                var type = order.Type.ToString();
                _chart.StockChartX1.AddOrder(uniqueId, fromBar, openPrice, quantity, side, type);

                _chart.StockChartX1
                    .set_OrderColor(uniqueId, OrderPositionColorType.opcOrderTypeBackColor, color.ToUint());

                _chart.StockChartX1.set_OrderDecimalsCount(uniqueId,
                    DecimalsCountSymbol == 0 ? _chart.StockChartX1.ScalePrecision : DecimalsCountSymbol);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves an existing line using the same price choice, except that every type other than
        /// Limit, StopLimit, Stop and MIT takes the last price. Colors and group labels set at draw
        /// time are left as they are.
        /// </summary>
        private async void UpdateOrder(OrderInfo order)
        {
            try
            {
                double openPrice = 0;
                if (order.Type == OrderType.Limit || order.Type == OrderType.StopLimit)
                {
                    openPrice = (double)order.LimitPrice;
                }
                else if (order.Type == OrderType.Stop || order.Type == OrderType.MIT)
                {
                    openPrice = (double)order.StopPrice;
                }
                else
                {
                    openPrice = await GetLastPrice();
                }
                var uniqueId = UniqueOrderId(CurrentBroker, order);
                _chart.StockChartX1.SetOrderPositionPrice(uniqueId, openPrice);
                _chart.StockChartX1.set_OrderQuantity(uniqueId, (int)order.Quantity);
                _chart.StockChartX1.SetOrderTIF(uniqueId, order.TIF.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws a non-selectable position line with PL starting at 0 until UpdatePrice runs. A
        /// zero fill price is replaced by the last price. Text and close button are green for
        /// positive quantity and red otherwise, on a black text background.
        /// </summary>
        private async void DrawPosition(PositionInfo position)
        {
            try
            {
                var uniqueId = UniquePositionId(CurrentBroker, position);
                int fromBar = 0;
                double openPrice = (double)position.AvgFillPrice;

                if (openPrice == 0)
                    openPrice = await GetLastPrice();

                int quantity = (int)position.Quantity;
                double pl = 0;
                var color = position.Quantity > 0 ?
                    StockChartXHelper.GreenColor : StockChartXHelper.RedColor;
                _chart.StockChartX1.AddPosition(uniqueId, fromBar, openPrice, quantity, pl);
                _chart.StockChartX1.set_ObjectSelectable(ObjectType.otPositionLine, uniqueId, false);
                _chart.StockChartX1.set_PositionColor(uniqueId, OrderPositionColorType.opcTextBackColor, Color.Black.ToUint());
                _chart.StockChartX1.set_PositionColor(uniqueId, OrderPositionColorType.opcCloseButtonForeColor, color);
                _chart.StockChartX1.set_PositionColor(uniqueId, OrderPositionColorType.opcTextForeColor, color);
                _chart.StockChartX1.set_PositionDecimalsCount(uniqueId,
                    DecimalsCountSymbol == 0 ? _chart.StockChartX1.ScalePrecision : DecimalsCountSymbol);
                _chart.StockChartX1.set_ShowPLPosition(uniqueId, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves the line only for a positive fill price. Quantity and text color are rewritten
        /// only when the chart's quantity differs from the truncated report quantity.
        /// </summary>
        private void UpdatePosition(PositionInfo position)
        {
            var uniqueId = UniquePositionId(CurrentBroker, position);
            if (position.AvgFillPrice > 0)
            {
                _chart.StockChartX1.SetOrderPositionPrice(uniqueId, (double)position.AvgFillPrice);
            }
            if (_chart.StockChartX1.get_PositionQuantity(uniqueId) != (int)position.Quantity)
            {
                _chart.StockChartX1.set_PositionQuantity(uniqueId, (int)position.Quantity);
                _chart.StockChartX1
                        .set_PositionColor(uniqueId, OrderPositionColorType.opcTextForeColor,
                        position.Quantity > 0 ? StockChartXHelper.GreenColor : StockChartXHelper.RedColor);
            }
        }

        /// <summary>
        /// Prices through the peg symbol resolved from DataFeed, the broker behind CurrentBroker
        /// and TradeSymbol, not through TradeSymbol directly. Without both a peg symbol and a feed
        /// it returns 0.
        /// </summary>
        private async Task<double> GetLastPrice()
        {
            var pegSymbol = GetPegSymbol();
            if (!string.IsNullOrEmpty(pegSymbol) && !string.IsNullOrEmpty(DataFeed))
                return (await _dataManager.GetLastPriceAndVolume(DataFeed, new ManagerSymbol(pegSymbol))).Last;

            return 0d;
        }

        private string GetPegSymbol()
        {
            return TradingLink.Manager.PegManager.GetPegSymbol(DataFeed, _tradingManager.GetBrokerNameByAccount(CurrentBroker), TradeSymbol);
        }

        /// <summary>
        /// Chart key for an order; ParseOrderKey reverses it.
        /// </summary>
        private string UniqueOrderId(string brokerName, OrderInfo orderInfo)
        {
            return $"{brokerName}|{orderInfo.LocalOrderId}";
        }

        /// <summary>
        /// Splits at the first '|' only, so the broker part must not contain '|'. Example: "A|42"
        /// gives ("A", 42). A missing or non-integer id part yields 0.
        /// </summary>
        private Tuple<string, int> ParseOrderKey(string orderKey)
        {
            var parts = orderKey.Split(new char[] { '|' }, 2);
            var id = 0;
            if (parts.Length >= 2)
                int.TryParse(parts[1], out id);
            return new Tuple<string, int>(parts[0], id);
        }

        /// <summary>
        /// Chart key for a position; the symbol part may itself contain '|', since parsing splits
        /// into at most two parts.
        /// </summary>
        private string UniquePositionId(string brokerName, PositionInfo positionInfo)
        {
            return $"{brokerName}|{positionInfo.Symbol}";
        }

        /// <summary>
        /// Expects at least one '|', which every key from UniquePositionId has.
        /// </summary>
        private Tuple<string, string> ParsePositionKey(string positionKey)
        {
            var parts = positionKey.Split(new char[] { '|' }, 2);
            return new Tuple<string, string>(parts[0], parts[1]);
        }

        #endregion private methods

        #region internal event handlers

        /// <summary>
        /// Sends at most one close request per key until the next position update. The flag is
        /// flipped under the lock, so repeated clicks do not queue further requests.
        /// </summary>
        private void StockChartX1_ClosePosition(object sender, _DStockChartXEvents_ClosePositionEvent e)
        {
            // A key with no flag entry is ignored; after a close request, clicks are ignored until
            // the next position update.
            bool closeSent;
            lock (_positionLocker)
            {
                if (!_positionsCloseWithChart.TryGetValue(e.positionKey, out closeSent))
                    closeSent = true;
                else if (!closeSent)
                    _positionsCloseWithChart[e.positionKey] = true;
            }
            if (!closeSent)
            {
                // Blacks out the close button and refreshes the chart before calling
                // TradingManager, so the click shows as taken at once.
                _chart.StockChartX1.set_PositionColor(
                    e.positionKey, OrderPositionColorType.opcCloseButtonBackColor, Color.Black.ToUint());
                _chart.StockChartX1.set_PositionColor(
                    e.positionKey, OrderPositionColorType.opcCloseButtonForeColor, Color.Black.ToUint());
                _chart.TryUpdateChart();
                var parsedKey = ParsePositionKey(e.positionKey);

                var brokerName = parsedKey.Item1;
                var symbol = parsedKey.Item2;
                _tradingManager.ClosePosition(brokerName, symbol);
            }
        }

        /// <summary>
        /// Passes the broker and local id parsed from the line key, with the dragged price
        /// converted to decimal. This handler does not move the chart line itself.
        /// </summary>
        private void StockChartX1_ChangeOrderPrice(object sender, _DStockChartXEvents_ChangeOrderPriceEvent e)
        {
            var parsedKey = ParseOrderKey(e.orderKey);

            var brokerName = parsedKey.Item1;
            var localOrderId = parsedKey.Item2;
            _tradingManager.ChangeOrderBoundaries(brokerName, localOrderId, (decimal)e.price);
        }

        /// <summary>
        /// If TradingManager has no such order, the line is simply removed here; otherwise a cancel
        /// is requested and the line is not removed in this handler.
        /// </summary>
        private void StockChartX1_CloseOrder(object sender, _DStockChartXEvents_CloseOrderEvent e)
        {
            var parsedKey = ParseOrderKey(e.orderKey);

            var brokerName = parsedKey.Item1;
            var localOrderId = parsedKey.Item2;
            var order = _tradingManager.GetOrderById(brokerName, localOrderId);
            // A temporary OrderInfo carrying only the parsed id rebuilds the key, matching the
            // clicked key whenever the id parsed back unchanged.
            if (order == null)
                RemoveOrder(UniqueOrderId(brokerName, new OrderInfo { LocalOrderId = localOrderId }));
            else
                _tradingManager.CancelOrder(brokerName, localOrderId);
        }

        /// <summary>
        /// Unhooks only while the chart exists and is not closing, then drops the chart reference
        /// so a second call does nothing. If the chart is already closing, the handlers and the
        /// reference are left in place.
        /// </summary>
        public void Dispose()
        {
            if (_chart != null && !_chart.IsClosing)
            {
                _chart.StockChartX1.CloseOrder -= StockChartX1_CloseOrder;
                _chart.StockChartX1.ChangeOrderPrice -= StockChartX1_ChangeOrderPrice;
                _chart.StockChartX1.ClosePosition -= StockChartX1_ClosePosition;
                _chart = null;
            }
        }

        #endregion internal event handlers
    }
}
