#pragma warning disable 1591

namespace AxSTOCKCHARTXLib {
    
    
    /// <summary>
    /// AxStockChartX Class
    /// </summary>
    public partial class AxStockChartX : System.Windows.Forms.AxHost {

        /// <summary>
        /// Print chart and symbol objects
        /// </summary>
        /// <remarks>
        /// Method PrintChart
        /// </remarks>
        public virtual void PrintChart() {
            // Throws if the control is not created yet or its interface could not be attached. The
            // same guard is used by every method that calls the control.
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintChart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PrintChart();
        }
        
        /// <summary>
        /// Remove a specified symbol object from stockchart.
        /// </summary>
        /// <param name="key">
        /// Key of object to be removed. Returned by the
        /// AddSymbolObject method
        /// </param>
        /// <remarks>
        /// Method RemoveSymbolObject
        /// </remarks>
        public virtual void RemoveSymbolObject(string key) {
            // The key should be one returned by AddSymbolObject. How an unknown key is handled is
            // up to the control.
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveSymbolObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.RemoveSymbolObject(key);
        }
        
        /// <summary>
        /// Add a specified Symbol object to stockchart. It is the ocx
        /// client's responsibility to redraw the chart to see this  newly
        /// added symbol.
        /// </summary>
        /// <param name="panel">
        /// Zero (0) is main price panel, otherwise add to indicator
        /// panel.
        /// </param>
        /// <param name="value">
        /// Lowest price.
        /// </param>
        /// <param name="record">
        /// Specify at which bar index to draw the symbol. The
        /// data of this bar are used to compute the y pixel to  draw. This
        /// param must be in range from 0 to total - 1.  Or using between
        /// FirstShowingRecord and FirstShowingRecord+ ShowingRecords -1
        /// to locate the symbol inside current  chart view.
        /// </param>
        /// <param name="type">
        /// Valid for user type only.
        /// </param>
        /// <param name="key">
        /// The key of the new added symbol object.
        /// </param>
        /// <param name="text">
        /// Text to display by the symbol.
        /// </param>
        /// <remarks>
        /// Method AddSymbolObject
        /// </remarks>
        public virtual void AddSymbolObject(int panel, double value, int record, STOCKCHARTXLib.SymbolType type, string key, string text) {
            // Nothing is redrawn here. The host has to redraw the chart to show the new symbol.
            // The record must be from 0 to total - 1. For example, with 500 bars, 0 to 499 is
            // valid.
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddSymbolObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The arguments are passed to the control unchanged. No range check is done on panel
            // or record here.
            ocx.AddSymbolObject(panel, value, record, type, key, text);
        }
        
        /// <summary>
        /// Add a specified user symbol object to stockchart. It is
        /// valid for symbols only of user type. It is the ocx client's
        /// responsibility to redraw  the chart to see this new added user
        /// symbol.
        /// </summary>
        /// <param name="type">
        /// Valid for user type only.
        /// </param>
        /// <param name="key">
        /// The key of the new added symbol object.
        /// </param>
        /// <param name="text">
        /// Text to display by the symbol.
        /// </param>
        /// <remarks>
        /// Method AddUserSymbolObject
        /// </remarks>
        public virtual void AddUserSymbolObject(STOCKCHARTXLib.SymbolType type, string key, string text) {
            // Only user symbol types apply here, and as with AddSymbolObject, the host has to
            // redraw the chart.
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddUserSymbolObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddUserSymbolObject(type, key, text);
        }
        
        /// <summary>
        /// Called by AxHost once the control exists, so that chart events reach this wrapper. The
        /// multicaster is built before the connection point is opened because the cookie registers
        /// that instance as the event sink for the _DStockChartXEvents interface. Any failure here
        /// is swallowed, so the control still loads, but no RaiseOn method will ever be called.
        /// </summary>
        protected override void CreateSink() {
            // Create a new instance of our event multicaster class
            try {
                eventMulticaster = new AxStockChartXEventMulticaster(this);
                // The cookie is the only handle to this connection, and DetachSink needs it to
                // disconnect. Replacing it without disconnecting first would leave the old sink
                // connected.
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(STOCKCHARTXLib._DStockChartXEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called by AxHost when the control is torn down. An exception here, including the one
        /// thrown when CreateSink never set the cookie, is swallowed so that disposal can go on.
        /// </summary>
        protected override void DetachSink() {
            try {
                cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Every public method checks ocx for null before using it. If this cast fails, the
        /// exception is swallowed and ocx stays null, so later calls throw
        /// InvalidActiveXStateException instead of failing here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                ocx = ((STOCKCHARTXLib._DStockChartX)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster. The null check means an event with nothing attached is
        /// dropped without an error. Every RaiseOn method below follows this same pattern.
        /// </summary>
        internal void RaiseOnBarMove(object sender, _DStockChartXEvents_BarMoveEvent e) {
            if ((this.barMoveHandler != null)) {
                this.barMoveHandler(sender, e);
            }
        }
        
        internal void RaiseOnCloseOrder(object sender, _DStockChartXEvents_CloseOrderEvent e) {
            if ((this.closeOrderHandler != null)) {
                this.closeOrderHandler(sender, e);
            }
        }
        
        internal void RaiseOnChangeOrderPrice(object sender, _DStockChartXEvents_ChangeOrderPriceEvent e) {
            if ((this.changeOrderPriceHandler != null)) {
                this.changeOrderPriceHandler(sender, e);
            }
        }
        
        internal void RaiseOnClosePosition(object sender, _DStockChartXEvents_ClosePositionEvent e) {
            if ((this.closePositionHandler != null)) {
                this.closePositionHandler(sender, e);
            }
        }
        
        internal void RaiseOnReversePosition(object sender, _DStockChartXEvents_ReversePositionEvent e) {
            if ((this.reversePositionHandler != null)) {
                this.reversePositionHandler(sender, e);
            }
        }
        
        internal void RaiseOnSelectSeries(object sender, _DStockChartXEvents_SelectSeriesEvent e) {
            if ((this.selectSeriesHandler != null)) {
                this.selectSeriesHandler(sender, e);
            }
        }
        
        internal void RaiseOnDeleteSeries(object sender, _DStockChartXEvents_DeleteSeriesEvent e) {
            if ((this.deleteSeriesHandler != null)) {
                this.deleteSeriesHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseMoveEvent(object sender, _DStockChartXEvents_MouseMoveEvent e) {
            if ((this.mouseMoveHandler != null)) {
                this.mouseMoveHandler(sender, e);
            }
        }
        
        internal void RaiseOnPaintEvent(object sender, _DStockChartXEvents_PaintEvent e) {
            if ((this.paintHandler != null)) {
                this.paintHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Events without data pass an empty EventArgs, so the handler can learn nothing beyond the
        /// sender.
        /// </summary>
        internal void RaiseOnScroll(object sender, System.EventArgs e) {
            if ((this.scrollHandler != null)) {
                this.scrollHandler(sender, e);
            }
        }
        
        internal void RaiseOnItemRightClick(object sender, _DStockChartXEvents_ItemRightClickEvent e) {
            if ((this.itemRightClickHandler != null)) {
                this.itemRightClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnItemLeftClick(object sender, _DStockChartXEvents_ItemLeftClickEvent e) {
            if ((this.itemLeftClickHandler != null)) {
                this.itemLeftClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnItemDoubleClick(object sender, _DStockChartXEvents_ItemDoubleClickEvent e) {
            if ((this.itemDoubleClickHandler != null)) {
                this.itemDoubleClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnItemMouseMove(object sender, _DStockChartXEvents_ItemMouseMoveEvent e) {
            if ((this.itemMouseMoveHandler != null)) {
                this.itemMouseMoveHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnError(object sender, _DStockChartXEvents_OnErrorEvent e) {
            if ((this.onErrorHandler != null)) {
                this.onErrorHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseEnterEvent(object sender, System.EventArgs e) {
            if ((this.mouseEnterHandler != null)) {
                this.mouseEnterHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseExit(object sender, System.EventArgs e) {
            if ((this.mouseExitHandler != null)) {
                this.mouseExitHandler(sender, e);
            }
        }
        
        internal void RaiseOnShowInfoPanel(object sender, System.EventArgs e) {
            if ((this.showInfoPanelHandler != null)) {
                this.showInfoPanelHandler(sender, e);
            }
        }
        
        internal void RaiseOnZoom(object sender, System.EventArgs e) {
            if ((this.zoomHandler != null)) {
                this.zoomHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnLButtonDown(object sender, System.EventArgs e) {
            if ((this.onLButtonDownHandler != null)) {
                this.onLButtonDownHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnLButtonUp(object sender, System.EventArgs e) {
            if ((this.onLButtonUpHandler != null)) {
                this.onLButtonUpHandler(sender, e);
            }
        }
        
        internal void RaiseOnShowDialog(object sender, System.EventArgs e) {
            if ((this.showDialogHandler != null)) {
                this.showDialogHandler(sender, e);
            }
        }
        
        internal void RaiseOnHideDialog(object sender, System.EventArgs e) {
            if ((this.hideDialogHandler != null)) {
                this.hideDialogHandler(sender, e);
            }
        }
        
        internal void RaiseOnEnumIndicator(object sender, _DStockChartXEvents_EnumIndicatorEvent e) {
            if ((this.enumIndicatorHandler != null)) {
                this.enumIndicatorHandler(sender, e);
            }
        }
        
        internal void RaiseOnEnumPriceStyle(object sender, _DStockChartXEvents_EnumPriceStyleEvent e) {
            if ((this.enumPriceStyleHandler != null)) {
                this.enumPriceStyleHandler(sender, e);
            }
        }
        
        internal void RaiseOnClickEvent(object sender, System.EventArgs e) {
            if ((this.clickHandler != null)) {
                this.clickHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnRButtonDown(object sender, System.EventArgs e) {
            if ((this.onRButtonDownHandler != null)) {
                this.onRButtonDownHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnRButtonUp(object sender, System.EventArgs e) {
            if ((this.onRButtonUpHandler != null)) {
                this.onRButtonUpHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnChar(object sender, _DStockChartXEvents_OnCharEvent e) {
            if ((this.onCharHandler != null)) {
                this.onCharHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnKeyUp(object sender, _DStockChartXEvents_OnKeyUpEvent e) {
            if ((this.onKeyUpHandler != null)) {
                this.onKeyUpHandler(sender, e);
            }
        }
        
        internal void RaiseOnEnumSeriesEvent(object sender, _DStockChartXEvents_EnumSeriesEvent e) {
            if ((this.enumSeriesHandler != null)) {
                this.enumSeriesHandler(sender, e);
            }
        }
        
        internal void RaiseOnDialogCancel(object sender, System.EventArgs e) {
            if ((this.dialogCancelHandler != null)) {
                this.dialogCancelHandler(sender, e);
            }
        }
        
        internal void RaiseOnSeriesMoved(object sender, _DStockChartXEvents_SeriesMovedEvent e) {
            if ((this.seriesMovedHandler != null)) {
                this.seriesMovedHandler(sender, e);
            }
        }
        
        internal void RaiseOnDoubleClickEvent(object sender, System.EventArgs e) {
            if ((this.doubleClickHandler != null)) {
                this.doubleClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnUserDrawingComplete(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e) {
            if ((this.userDrawingCompleteHandler != null)) {
                this.userDrawingCompleteHandler(sender, e);
            }
        }
        
        internal void RaiseOnCustomIndicatorNeedData(object sender, _DStockChartXEvents_CustomIndicatorNeedDataEvent e) {
            if ((this.customIndicatorNeedDataHandler != null)) {
                this.customIndicatorNeedDataHandler(sender, e);
            }
        }
        
        internal void RaiseOnTrendLinePenetration(object sender, _DStockChartXEvents_TrendLinePenetrationEvent e) {
            if ((this.trendLinePenetrationHandler != null)) {
                this.trendLinePenetrationHandler(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Event classes use public fields, not properties, and keep the argument names the control
    /// gives. Their values are copied from the event call and are never changed by this wrapper.
    /// </summary>
    public class _DStockChartXEvents_BarMoveEvent {
        
        public int @record;

        public _DStockChartXEvents_BarMoveEvent(int @record) {
            this.@record = @record;
        }
    }

    public class _DStockChartXEvents_CloseOrderEvent {
        
        public string orderKey;

        public _DStockChartXEvents_CloseOrderEvent(string orderKey) {
            this.orderKey = orderKey;
        }
    }

    /// <summary>
    /// The price is the new order price reported by the control.
    /// </summary>
    public class _DStockChartXEvents_ChangeOrderPriceEvent {
        
        public string orderKey;
        
        public double price;

        public _DStockChartXEvents_ChangeOrderPriceEvent(string orderKey, double price) {
            this.orderKey = orderKey;
            this.price = price;
        }
    }

    public class _DStockChartXEvents_ClosePositionEvent {
        
        public string positionKey;

        public _DStockChartXEvents_ClosePositionEvent(string positionKey) {
            this.positionKey = positionKey;
        }
    }

    public class _DStockChartXEvents_ReversePositionEvent {
        
        public string positionKey;

        public _DStockChartXEvents_ReversePositionEvent(string positionKey) {
            this.positionKey = positionKey;
        }
    }

    public class _DStockChartXEvents_SelectSeriesEvent {
        
        public string name;

        public _DStockChartXEvents_SelectSeriesEvent(string name) {
            this.name = name;
        }
    }

    public class _DStockChartXEvents_DeleteSeriesEvent {
        
        public string name;

        public _DStockChartXEvents_DeleteSeriesEvent(string name) {
            this.name = name;
        }
    }

    /// <summary>
    /// Both x and y are pixel coordinates. The record is the bar index under the pointer.
    /// </summary>
    public class _DStockChartXEvents_MouseMoveEvent {
        
        public int x;
        
        public int y;
        
        public int @record;

        public _DStockChartXEvents_MouseMoveEvent(int x, int y, int @record) {
            this.x = x;
            this.y = y;
            this.@record = @record;
        }
    }

    public class _DStockChartXEvents_PaintEvent {
        
        public int panel;

        public _DStockChartXEvents_PaintEvent(int panel) {
            this.panel = panel;
        }
    }

    /// <summary>
    /// Right click is the only item event that carries lineStudyType, and the left, double-click
    /// and mouse-move events do not.
    /// </summary>
    public class _DStockChartXEvents_ItemRightClickEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public STOCKCHARTXLib.StudyType lineStudyType;
        
        public int x;
        
        public int y;

        public _DStockChartXEvents_ItemRightClickEvent(STOCKCHARTXLib.ObjectType objectType, string name, STOCKCHARTXLib.StudyType lineStudyType, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.lineStudyType = lineStudyType;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_ItemLeftClickEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public int x;
        
        public int y;

        public _DStockChartXEvents_ItemLeftClickEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_ItemDoubleClickEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public int x;
        
        public int y;

        public _DStockChartXEvents_ItemDoubleClickEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_ItemMouseMoveEvent {
        
        public STOCKCHARTXLib.ObjectType objectType;
        
        public string name;
        
        public int x;
        
        public int y;

        public _DStockChartXEvents_ItemMouseMoveEvent(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            this.objectType = objectType;
            this.name = name;
            this.x = x;
            this.y = y;
        }
    }

    public class _DStockChartXEvents_OnErrorEvent {
        
        public string description;

        public _DStockChartXEvents_OnErrorEvent(string description) {
            this.description = description;
        }
    }

    public class _DStockChartXEvents_EnumIndicatorEvent {
        
        public string indicatorName;
        
        public int indicatorID;

        public _DStockChartXEvents_EnumIndicatorEvent(string indicatorName, int indicatorID) {
            this.indicatorName = indicatorName;
            this.indicatorID = indicatorID;
        }
    }

    public class _DStockChartXEvents_EnumPriceStyleEvent {
        
        public string priceStyleName;
        
        public int priceStyleID;

        public _DStockChartXEvents_EnumPriceStyleEvent(string priceStyleName, int priceStyleID) {
            this.priceStyleName = priceStyleName;
            this.priceStyleID = priceStyleID;
        }
    }

    /// <summary>
    /// These three values are passed as short, exactly as the control sends them, and they are not
    /// checked or converted.
    /// </summary>
    public class _DStockChartXEvents_OnCharEvent {
        
        public short nChar;
        
        public short nRepCnt;
        
        public short nFlags;

        public _DStockChartXEvents_OnCharEvent(short nChar, short nRepCnt, short nFlags) {
            this.nChar = nChar;
            this.nRepCnt = nRepCnt;
            this.nFlags = nFlags;
        }
    }

    public class _DStockChartXEvents_OnKeyUpEvent {
        
        public short nChar;
        
        public short nRepCnt;
        
        public short nFlags;

        public _DStockChartXEvents_OnKeyUpEvent(short nChar, short nRepCnt, short nFlags) {
            this.nChar = nChar;
            this.nRepCnt = nRepCnt;
            this.nFlags = nFlags;
        }
    }

    public class _DStockChartXEvents_EnumSeriesEvent {
        
        public string name;
        
        public int panel;
        
        public STOCKCHARTXLib.SeriesType typeOfSeries;

        public _DStockChartXEvents_EnumSeriesEvent(string name, int panel, STOCKCHARTXLib.SeriesType typeOfSeries) {
            this.name = name;
            this.panel = panel;
            this.typeOfSeries = typeOfSeries;
        }
    }

    /// <summary>
    /// Both the source and the target panel are reported, so a handler can tell where the series
    /// moved from.
    /// </summary>
    public class _DStockChartXEvents_SeriesMovedEvent {
        
        public string name;
        
        public int fromPanel;
        
        public int toPanel;

        public _DStockChartXEvents_SeriesMovedEvent(string name, int fromPanel, int toPanel) {
            this.name = name;
            this.fromPanel = fromPanel;
            this.toPanel = toPanel;
        }
    }

    public class _DStockChartXEvents_UserDrawingCompleteEvent {
        
        public STOCKCHARTXLib.StudyType studyType;
        
        public string name;

        public _DStockChartXEvents_UserDrawingCompleteEvent(STOCKCHARTXLib.StudyType studyType, string name) {
            this.studyType = studyType;
            this.name = name;
        }
    }

    public class _DStockChartXEvents_CustomIndicatorNeedDataEvent {
        
        public string indicatorName;

        public _DStockChartXEvents_CustomIndicatorNeedDataEvent(string indicatorName) {
            this.indicatorName = indicatorName;
        }
    }

    /// <summary>
    /// The direction value is passed on as the control sends it, and it is not checked here.
    /// </summary>
    public class _DStockChartXEvents_TrendLinePenetrationEvent {
        
        public string trendLineName;
        
        public string seriesName;
        
        public short direction;

        public _DStockChartXEvents_TrendLinePenetrationEvent(string trendLineName, string seriesName, short direction) {
            this.trendLineName = trendLineName;
            this.seriesName = seriesName;
            this.direction = direction;
        }
    }
    /// <summary>
    /// This class contains the event-multicasting logic. It inherits from the interface
    /// that contains the ocx's event signatures. When it receives an  event, it wraps the
    /// arguments and calls the matching RaiseOn method of the aggregated AxStockChartX
    /// object, thereby firing the event back to the AxStockChartX object's host.
    /// 
    /// The eventMulticaster class is instantiated in the AxStockChartX class's
    /// CreateSink() method.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxStockChartXEventMulticaster : STOCKCHARTXLib._DStockChartXEvents {
        
        /// <summary>
        /// Set once in the constructor. Every event is sent through this parent, and the parent is
        /// also passed as the sender, so host handlers see the AxStockChartX and never this
        /// multicaster.
        /// </summary>
        private AxStockChartX parent;

        /// <summary>
        /// The parent must not be null, because each event method calls through it without a check.
        /// </summary>
        public AxStockChartXEventMulticaster(AxStockChartX parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Bar move
        /// </summary>
        /// <remarks>
        /// Function BarMove
        /// </remarks>
        public virtual void BarMove(int record) {
            // Each event call builds a new argument object, so objects are never shared between
            // two events.
            _DStockChartXEvents_BarMoveEvent e = new _DStockChartXEvents_BarMoveEvent(record);
            parent.RaiseOnBarMove(parent, e);
        }
        
        /// <summary>
        /// Close a specified order on a user defined indicators.
        /// </summary>
        /// <remarks>
        /// Function CloseOrder
        /// </remarks>
        public virtual void CloseOrder(string orderKey) {
            // The order key is passed unchanged, and it may be null if the control sends null.
            _DStockChartXEvents_CloseOrderEvent e = new _DStockChartXEvents_CloseOrderEvent(orderKey);
            parent.RaiseOnCloseOrder(parent, e);
        }
        
        /// <summary>
        /// Change a specified order on a user defined indicators.
        /// </summary>
        /// <remarks>
        /// Function ChangeOrderPrice
        /// </remarks>
        public virtual void ChangeOrderPrice(string orderKey, double price) {
            _DStockChartXEvents_ChangeOrderPriceEvent e = new _DStockChartXEvents_ChangeOrderPriceEvent(orderKey, price);
            parent.RaiseOnChangeOrderPrice(parent, e);
        }
        
        /// <summary>
        /// Close a specified position on a user defined indicators.
        /// </summary>
        /// <remarks>
        /// Function ClosePosition
        /// </remarks>
        public virtual void ClosePosition(string positionKey) {
            _DStockChartXEvents_ClosePositionEvent e = new _DStockChartXEvents_ClosePositionEvent(positionKey);
            parent.RaiseOnClosePosition(parent, e);
        }
        
        /// <summary>
        /// Reverse a specified position on a user defined indicators.
        /// </summary>
        /// <remarks>
        /// Function ReversePosition
        /// </remarks>
        public virtual void ReversePosition(string positionKey) {
            _DStockChartXEvents_ReversePositionEvent e = new _DStockChartXEvents_ReversePositionEvent(positionKey);
            parent.RaiseOnReversePosition(parent, e);
        }
        
        /// <summary>
        /// Series selected changed.
        /// </summary>
        /// <remarks>
        /// Function SelectSeries
        /// </remarks>
        public virtual void SelectSeries(string name) {
            _DStockChartXEvents_SelectSeriesEvent e = new _DStockChartXEvents_SelectSeriesEvent(name);
            parent.RaiseOnSelectSeries(parent, e);
        }
        
        /// <summary>
        /// A series has been deleted.
        /// </summary>
        /// <remarks>
        /// Function DeleteSeries
        /// </remarks>
        public virtual void DeleteSeries(string name) {
            _DStockChartXEvents_DeleteSeriesEvent e = new _DStockChartXEvents_DeleteSeriesEvent(name);
            parent.RaiseOnDeleteSeries(parent, e);
        }
        
        /// <summary>
        /// Mouse move inside the chart.
        /// </summary>
        /// <remarks>
        /// Function MouseMove
        /// </remarks>
        public virtual void MouseMove(int x, int y, int record) {
            _DStockChartXEvents_MouseMoveEvent e = new _DStockChartXEvents_MouseMoveEvent(x, y, record);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }
        
        /// <summary>
        /// This event is triggered after the chart is painted.
        /// </summary>
        /// <remarks>
        /// Function Paint
        /// </remarks>
        public virtual void Paint(int panel) {
            // This fires after painting, once for each panel number the control reports.
            _DStockChartXEvents_PaintEvent e = new _DStockChartXEvents_PaintEvent(panel);
            parent.RaiseOnPaintEvent(parent, e);
        }
        
        /// <summary>
        /// This event is triggered when the chart view is scrolled.
        /// </summary>
        /// <remarks>
        /// Function Scroll
        /// </remarks>
        public virtual void Scroll() {
            // A new EventArgs is made for each call rather than reusing EventArgs.Empty. Handlers
            // see no difference.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnScroll(parent, e);
        }
        
        /// <summary>
        /// Mouse right clicked an item in chart. 
        /// </summary>
        /// <remarks>
        /// Function ItemRightClick
        /// </remarks>
        public virtual void ItemRightClick(STOCKCHARTXLib.ObjectType objectType, string name, STOCKCHARTXLib.StudyType lineStudyType, int x, int y) {
            _DStockChartXEvents_ItemRightClickEvent e = new _DStockChartXEvents_ItemRightClickEvent(objectType, name, lineStudyType, x, y);
            parent.RaiseOnItemRightClick(parent, e);
        }
        
        /// <summary>
        /// Mouse left clicked an item in chart
        /// </summary>
        /// <remarks>
        /// Function ItemLeftClick
        /// </remarks>
        public virtual void ItemLeftClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemLeftClickEvent e = new _DStockChartXEvents_ItemLeftClickEvent(objectType, name, x, y);
            parent.RaiseOnItemLeftClick(parent, e);
        }
        
        /// <summary>
        /// Mouse double clicked an item in chart
        /// </summary>
        /// <remarks>
        /// Function ItemDoubleClick
        /// </remarks>
        public virtual void ItemDoubleClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemDoubleClickEvent e = new _DStockChartXEvents_ItemDoubleClickEvent(objectType, name, x, y);
            parent.RaiseOnItemDoubleClick(parent, e);
        }
        
        /// <summary>
        /// Mouse is moving over an item in chart
        /// </summary>
        /// <remarks>
        /// Function ItemMouseMove
        /// </remarks>
        public virtual void ItemMouseMove(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            _DStockChartXEvents_ItemMouseMoveEvent e = new _DStockChartXEvents_ItemMouseMoveEvent(objectType, name, x, y);
            parent.RaiseOnItemMouseMove(parent, e);
        }
        
        /// <summary>
        /// An error raised from chart object
        /// </summary>
        /// <remarks>
        /// Function OnError
        /// </remarks>
        public virtual void OnError(string description) {
            _DStockChartXEvents_OnErrorEvent e = new _DStockChartXEvents_OnErrorEvent(description);
            parent.RaiseOnOnError(parent, e);
        }
        
        /// <summary>
        /// Fires when mouse pointer enters the stockchart control.
        /// </summary>
        /// <remarks>
        /// Function MouseEnter
        /// </remarks>
        public virtual void MouseEnter() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMouseEnterEvent(parent, e);
        }
        
        /// <summary>
        /// Fire when mouse pointer exits the stockchart control.
        /// </summary>
        /// <remarks>
        /// Function MouseExit
        /// </remarks>
        public virtual void MouseExit() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMouseExit(parent, e);
        }
        
        /// <summary>
        /// Fires when the stockchart is about to popup the information panel.
        /// </summary>
        /// <remarks>
        /// Function ShowInfoPanel
        /// </remarks>
        public virtual void ShowInfoPanel() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnShowInfoPanel(parent, e);
        }
        
        /// <summary>
        /// Fires when chart start zooming in or out.
        /// </summary>
        /// <remarks>
        /// Function Zoom
        /// </remarks>
        public virtual void Zoom() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnZoom(parent, e);
        }
        
        /// <summary>
        /// On Left Button Down
        /// </summary>
        /// <remarks>
        /// Function OnLButtonDown
        /// </remarks>
        public virtual void OnLButtonDown() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnLButtonDown(parent, e);
        }
        
        /// <summary>
        /// On Left Button Up
        /// </summary>
        /// <remarks>
        /// Function OnLButtonUp
        /// </remarks>
        public virtual void OnLButtonUp() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnLButtonUp(parent, e);
        }
        
        /// <summary>
        /// Fires when chart about to pop up a dialog box.
        /// </summary>
        /// <remarks>
        /// Function ShowDialog
        /// </remarks>
        public virtual void ShowDialog() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnShowDialog(parent, e);
        }
        
        /// <summary>
        /// Fires when chart about to hide a dialog box.
        /// </summary>
        /// <remarks>
        /// Function HideDialog
        /// </remarks>
        public virtual void HideDialog() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnHideDialog(parent, e);
        }
        
        /// <summary>
        /// Fires when enumerates custom indicators of chart
        /// </summary>
        /// <remarks>
        /// Function EnumIndicator
        /// </remarks>
        public virtual void EnumIndicator(string indicatorName, int indicatorID) {
            // This fires once for each custom indicator while the control enumerates them.
            // EnumPriceStyle and EnumSeries follow the same pattern.
            _DStockChartXEvents_EnumIndicatorEvent e = new _DStockChartXEvents_EnumIndicatorEvent(indicatorName, indicatorID);
            parent.RaiseOnEnumIndicator(parent, e);
        }
        
        /// <summary>
        /// Fires when enumerates custom price styles of chart
        /// </summary>
        /// <remarks>
        /// Function EnumPriceStyle
        /// </remarks>
        public virtual void EnumPriceStyle(string priceStyleName, int priceStyleID) {
            _DStockChartXEvents_EnumPriceStyleEvent e = new _DStockChartXEvents_EnumPriceStyleEvent(priceStyleName, priceStyleID);
            parent.RaiseOnEnumPriceStyle(parent, e);
        }
        
        /// <summary>
        /// Mouse left clicked
        /// </summary>
        /// <remarks>
        /// Function Click
        /// </remarks>
        public virtual void Click() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }
        
        /// <summary>
        /// On Right Button Down
        /// </summary>
        /// <remarks>
        /// Function OnRButtonDown
        /// </remarks>
        public virtual void OnRButtonDown() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnRButtonDown(parent, e);
        }
        
        /// <summary>
        /// On Right Button Up
        /// </summary>
        /// <remarks>
        /// Function OnRButtonUp
        /// </remarks>
        public virtual void OnRButtonUp() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnRButtonUp(parent, e);
        }
        
        /// <summary>
        /// Fires when user press down any char key while focus is at stockchart.
        /// </summary>
        /// <remarks>
        /// Function OnChar
        /// </remarks>
        public virtual void OnChar(short nChar, short nRepCnt, short nFlags) {
            _DStockChartXEvents_OnCharEvent e = new _DStockChartXEvents_OnCharEvent(nChar, nRepCnt, nFlags);
            parent.RaiseOnOnChar(parent, e);
        }
        
        /// <summary>
        /// Fires when user press up any char key while focus is at  stockchart 
        /// </summary>
        /// <remarks>
        /// Function OnKeyUp
        /// </remarks>
        public virtual void OnKeyUp(short nChar, short nRepCnt, short nFlags) {
            _DStockChartXEvents_OnKeyUpEvent e = new _DStockChartXEvents_OnKeyUpEvent(nChar, nRepCnt, nFlags);
            parent.RaiseOnOnKeyUp(parent, e);
        }
        
        /// <summary>
        /// Fires when enumerates series of stockchart
        /// </summary>
        /// <remarks>
        /// Function EnumSeries
        /// </remarks>
        public virtual void EnumSeries(string name, int panel, STOCKCHARTXLib.SeriesType typeOfSeries) {
            _DStockChartXEvents_EnumSeriesEvent e = new _DStockChartXEvents_EnumSeriesEvent(name, panel, typeOfSeries);
            parent.RaiseOnEnumSeriesEvent(parent, e);
        }
        
        /// <summary>
        /// Dialog canceled
        /// </summary>
        /// <remarks>
        /// Function DialogCancel
        /// </remarks>
        public virtual void DialogCancel() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDialogCancel(parent, e);
        }
        
        /// <summary>
        /// SeriesMoved to other panels
        /// </summary>
        /// <remarks>
        /// Function SeriesMoved
        /// </remarks>
        public virtual void SeriesMoved(string name, int fromPanel, int toPanel) {
            _DStockChartXEvents_SeriesMovedEvent e = new _DStockChartXEvents_SeriesMovedEvent(name, fromPanel, toPanel);
            parent.RaiseOnSeriesMoved(parent, e);
        }
        
        /// <summary>
        /// On mouse double clicked
        /// </summary>
        /// <remarks>
        /// Function DoubleClick
        /// </remarks>
        public virtual void DoubleClick() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDoubleClickEvent(parent, e);
        }
        
        /// <summary>
        /// Fires when user drawing with charting tools complete.
        /// </summary>
        /// <remarks>
        /// Function UserDrawingComplete
        /// </remarks>
        public virtual void UserDrawingComplete(STOCKCHARTXLib.StudyType studyType, string name) {
            _DStockChartXEvents_UserDrawingCompleteEvent e = new _DStockChartXEvents_UserDrawingCompleteEvent(studyType, name);
            parent.RaiseOnUserDrawingComplete(parent, e);
        }
        
        /// <summary>
        /// Stockchart need external data for user-defined indicator
        /// </summary>
        /// <remarks>
        /// Function CustomIndicatorNeedData
        /// </remarks>
        public virtual void CustomIndicatorNeedData(string indicatorName) {
            // The host is expected to supply data for the named user-defined indicator while
            // handling this event.
            _DStockChartXEvents_CustomIndicatorNeedDataEvent e = new _DStockChartXEvents_CustomIndicatorNeedDataEvent(indicatorName);
            parent.RaiseOnCustomIndicatorNeedData(parent, e);
        }
        
        /// <summary>
        /// Fires when time of trend line drawed moved to hit a bar on affect chart
        /// </summary>
        /// <remarks>
        /// Function TrendLinePenetration
        /// </remarks>
        public virtual void TrendLinePenetration(string trendLineName, string seriesName, short direction) {
            _DStockChartXEvents_TrendLinePenetrationEvent e = new _DStockChartXEvents_TrendLinePenetrationEvent(trendLineName, seriesName, direction);
            parent.RaiseOnTrendLinePenetration(parent, e);
        }
    }
    
    /// <summary>
    /// Each delegate matches one event class above. Changing an event class's fields means changing
    /// every handler that uses that class.
    /// </summary>
    public delegate void _DStockChartXEvents_BarMoveEventHandler(object sender, _DStockChartXEvents_BarMoveEvent e);

    public delegate void _DStockChartXEvents_ChangeOrderPriceEventHandler(object sender, _DStockChartXEvents_ChangeOrderPriceEvent e);

    public delegate void _DStockChartXEvents_CloseOrderEventHandler(object sender, _DStockChartXEvents_CloseOrderEvent e);

    public delegate void _DStockChartXEvents_ClosePositionEventHandler(object sender, _DStockChartXEvents_ClosePositionEvent e);

    public delegate void _DStockChartXEvents_CustomIndicatorNeedDataEventHandler(object sender, _DStockChartXEvents_CustomIndicatorNeedDataEvent e);

    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler(object sender, _DStockChartXEvents_DeleteSeriesEvent e);

    public delegate void _DStockChartXEvents_EnumIndicatorEventHandler(object sender, _DStockChartXEvents_EnumIndicatorEvent e);

    public delegate void _DStockChartXEvents_EnumPriceStyleEventHandler(object sender, _DStockChartXEvents_EnumPriceStyleEvent e);

    public delegate void _DStockChartXEvents_EnumSeriesEventHandler(object sender, _DStockChartXEvents_EnumSeriesEvent e);

    public delegate void _DStockChartXEvents_ItemDoubleClickEventHandler(object sender, _DStockChartXEvents_ItemDoubleClickEvent e);

    public delegate void _DStockChartXEvents_ItemLeftClickEventHandler(object sender, _DStockChartXEvents_ItemLeftClickEvent e);

    public delegate void _DStockChartXEvents_ItemMouseMoveEventHandler(object sender, _DStockChartXEvents_ItemMouseMoveEvent e);

    public delegate void _DStockChartXEvents_ItemRightClickEventHandler(object sender, _DStockChartXEvents_ItemRightClickEvent e);

    public delegate void _DStockChartXEvents_MouseMoveEventHandler(object sender, _DStockChartXEvents_MouseMoveEvent e);

    public delegate void _DStockChartXEvents_OnCharEventHandler(object sender, _DStockChartXEvents_OnCharEvent e);

    public delegate void _DStockChartXEvents_OnErrorEventHandler(object sender, _DStockChartXEvents_OnErrorEvent e);

    public delegate void _DStockChartXEvents_OnKeyUpEventHandler(object sender, _DStockChartXEvents_OnKeyUpEvent e);

    public delegate void _DStockChartXEvents_PaintEventHandler(object sender, _DStockChartXEvents_PaintEvent e);

    public delegate void _DStockChartXEvents_ReversePositionEventHandler(object sender, _DStockChartXEvents_ReversePositionEvent e);

    public delegate void _DStockChartXEvents_SelectSeriesEventHandler(object sender, _DStockChartXEvents_SelectSeriesEvent e);

    public delegate void _DStockChartXEvents_SeriesMovedEventHandler(object sender, _DStockChartXEvents_SeriesMovedEvent e);

    public delegate void _DStockChartXEvents_TrendLinePenetrationEventHandler(object sender, _DStockChartXEvents_TrendLinePenetrationEvent e);

    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e);
}

#pragma warning restore 1591
