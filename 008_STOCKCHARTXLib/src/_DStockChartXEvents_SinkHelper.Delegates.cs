/*
 * Declares one delegate type per event of _DStockChartXEvents and gives
 * _DStockChartXEvents_SinkHelper one public field of each type beside m_dwCookie. A subscriber's
 * handler goes into the matching field, and the sink's interface methods call whatever that field
 * holds when the control raises the event. Each delegate type is distinct even where two events
 * share a parameter list. So a handler has to match its event's exact parameter types and be
 * stored in that event's own field.
 */
namespace STOCKCHARTXLib {
    
    /// <summary>
    /// One delegate per method of _DStockChartXEvents, with the same parameters. The sink helper
    /// holds one field of each type and the event provider's add_ and remove_ methods take them.
    /// </summary>
    public delegate void _DStockChartXEvents_BarMoveEventHandler(int record);
    /// <summary>
    /// CloseOrder, ClosePosition, ReversePosition, SelectSeries and DeleteSeries all take one
    /// string, yet their types are distinct. One method group converts to any of them, but a
    /// delegate instance of one type cannot be assigned to another's field without being wrapped.
    /// </summary>
    public delegate void _DStockChartXEvents_CloseOrderEventHandler(string orderKey);
    public delegate void _DStockChartXEvents_ChangeOrderPriceEventHandler(string orderKey, double price);
    public delegate void _DStockChartXEvents_ClosePositionEventHandler(string positionKey);
    public delegate void _DStockChartXEvents_ReversePositionEventHandler(string positionKey);
    public delegate void _DStockChartXEvents_SelectSeriesEventHandler(string name);
    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler(string name);
    /// <summary>
    /// All three parameters are int, so a handler that declares them in another order, such as
    /// record, x, y, still compiles and silently gets the wrong values. Keep the order x, y,
    /// record.
    /// </summary>
    public delegate void _DStockChartXEvents_MouseMoveEventHandler(int x, int y, int record);
    public delegate void _DStockChartXEvents_PaintEventHandler(int panel);
    /// <summary>
    /// Scroll and the other parameterless events have the shape of Action but are separate types.
    /// An Action held in a variable has to be wrapped before it fits a field, for example new
    /// _DStockChartXEvents_ScrollEventHandler(action.Invoke).
    /// </summary>
    public delegate void _DStockChartXEvents_ScrollEventHandler();
    /// <summary>
    /// Only this item event carries lineStudyType, placed between name and the coordinates. A
    /// handler written for the left-click, double-click or mouse-move item events therefore does
    /// not convert to it.
    /// </summary>
    public delegate void _DStockChartXEvents_ItemRightClickEventHandler(STOCKCHARTXLib.ObjectType objectType, string name, STOCKCHARTXLib.StudyType lineStudyType, int x, int y);
    public delegate void _DStockChartXEvents_ItemLeftClickEventHandler(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y);
    public delegate void _DStockChartXEvents_ItemDoubleClickEventHandler(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y);
    public delegate void _DStockChartXEvents_ItemMouseMoveEventHandler(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y);
    public delegate void _DStockChartXEvents_OnErrorEventHandler(string description);
    public delegate void _DStockChartXEvents_MouseEnterEventHandler();
    public delegate void _DStockChartXEvents_MouseExitEventHandler();
    public delegate void _DStockChartXEvents_ShowInfoPanelEventHandler();
    public delegate void _DStockChartXEvents_ZoomEventHandler();
    public delegate void _DStockChartXEvents_OnLButtonDownEventHandler();
    public delegate void _DStockChartXEvents_OnLButtonUpEventHandler();
    public delegate void _DStockChartXEvents_ShowDialogEventHandler();
    public delegate void _DStockChartXEvents_HideDialogEventHandler();
    public delegate void _DStockChartXEvents_EnumIndicatorEventHandler(string indicatorName, int indicatorId);
    public delegate void _DStockChartXEvents_EnumPriceStyleEventHandler(string priceStyleName, int priceStyleId);
    public delegate void _DStockChartXEvents_ClickEventHandler();
    public delegate void _DStockChartXEvents_OnRButtonDownEventHandler();
    public delegate void _DStockChartXEvents_OnRButtonUpEventHandler();
    /// <summary>
    /// OnChar and OnKeyUp pass three shorts. A method declared with int parameters does not convert
    /// to these delegate types, because parameter variance in delegate conversion covers reference
    /// types only.
    /// </summary>
    public delegate void _DStockChartXEvents_OnCharEventHandler(short nChar, short nRepCnt, short nFlags);
    public delegate void _DStockChartXEvents_OnKeyUpEventHandler(short nChar, short nRepCnt, short nFlags);
    /// <summary>
    /// typeOfSeries is an enum parameter, and like any C# enum it can carry a value outside the
    /// named members. A handler that switches on it should have a default branch.
    /// </summary>
    public delegate void _DStockChartXEvents_EnumSeriesEventHandler(string name, int panel, STOCKCHARTXLib.SeriesType typeOfSeries);
    public delegate void _DStockChartXEvents_DialogCancelEventHandler();
    public delegate void _DStockChartXEvents_SeriesMovedEventHandler(string name, int fromPanel, int toPanel);
    public delegate void _DStockChartXEvents_DoubleClickEventHandler();
    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler(STOCKCHARTXLib.StudyType studyType, string name);
    public delegate void _DStockChartXEvents_CustomIndicatorNeedDataEventHandler(string indicatorName);
    public delegate void _DStockChartXEvents_TrendLinePenetrationEventHandler(string trendLineName, string seriesName, short direction);
    
    public sealed partial class _DStockChartXEvents_SinkHelper : STOCKCHARTXLib._DStockChartXEvents {
        
        /// <summary>
        /// The connection cookie that Advise returned, and one delegate field per event. They are
        /// set by the event provider and read by the handler methods.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Every delegate field starts null until a handler is stored. Assigning replaces any
        /// earlier handler, while += combines them into one multicast delegate that runs each
        /// handler in turn.
        /// </summary>
        public _DStockChartXEvents_BarMoveEventHandler m_BarMoveDelegate;
        public _DStockChartXEvents_CloseOrderEventHandler m_CloseOrderDelegate;
        public _DStockChartXEvents_ChangeOrderPriceEventHandler m_ChangeOrderPriceDelegate;
        public _DStockChartXEvents_ClosePositionEventHandler m_ClosePositionDelegate;
        public _DStockChartXEvents_ReversePositionEventHandler m_ReversePositionDelegate;
        public _DStockChartXEvents_SelectSeriesEventHandler m_SelectSeriesDelegate;
        public _DStockChartXEvents_DeleteSeriesEventHandler m_DeleteSeriesDelegate;
        public _DStockChartXEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DStockChartXEvents_PaintEventHandler m_PaintDelegate;
        public _DStockChartXEvents_ScrollEventHandler m_ScrollDelegate;
        public _DStockChartXEvents_ItemRightClickEventHandler m_ItemRightClickDelegate;
        public _DStockChartXEvents_ItemLeftClickEventHandler m_ItemLeftClickDelegate;
        public _DStockChartXEvents_ItemDoubleClickEventHandler m_ItemDoubleClickDelegate;
        public _DStockChartXEvents_ItemMouseMoveEventHandler m_ItemMouseMoveDelegate;
        public _DStockChartXEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _DStockChartXEvents_MouseEnterEventHandler m_MouseEnterDelegate;
        public _DStockChartXEvents_MouseExitEventHandler m_MouseExitDelegate;
        public _DStockChartXEvents_ShowInfoPanelEventHandler m_ShowInfoPanelDelegate;
        public _DStockChartXEvents_ZoomEventHandler m_ZoomDelegate;
        public _DStockChartXEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        public _DStockChartXEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
        public _DStockChartXEvents_ShowDialogEventHandler m_ShowDialogDelegate;
        public _DStockChartXEvents_HideDialogEventHandler m_HideDialogDelegate;
        public _DStockChartXEvents_EnumIndicatorEventHandler m_EnumIndicatorDelegate;
        public _DStockChartXEvents_EnumPriceStyleEventHandler m_EnumPriceStyleDelegate;
        public _DStockChartXEvents_ClickEventHandler m_ClickDelegate;
        public _DStockChartXEvents_OnRButtonDownEventHandler m_OnRButtonDownDelegate;
        public _DStockChartXEvents_OnRButtonUpEventHandler m_OnRButtonUpDelegate;
        public _DStockChartXEvents_OnCharEventHandler m_OnCharDelegate;
        public _DStockChartXEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
        public _DStockChartXEvents_EnumSeriesEventHandler m_EnumSeriesDelegate;
        public _DStockChartXEvents_DialogCancelEventHandler m_DialogCancelDelegate;
        public _DStockChartXEvents_SeriesMovedEventHandler m_SeriesMovedDelegate;
        public _DStockChartXEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public _DStockChartXEvents_UserDrawingCompleteEventHandler m_UserDrawingCompleteDelegate;
        public _DStockChartXEvents_CustomIndicatorNeedDataEventHandler m_CustomIndicatorNeedDataDelegate;
        public _DStockChartXEvents_TrendLinePenetrationEventHandler m_TrendLinePenetrationDelegate;
    }
}
