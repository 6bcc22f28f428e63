/*
 * Declares the dispatch event interface that a COM object calls back into, and a sink class that
 * turns each incoming callback into a managed delegate call. The COM side invokes
 * _DStockChartXEvents members by DispId through IDispatch, and the runtime routes each call to the
 * method of the same name on _DStockChartXEvents_SinkHelper. Each sink method passes its arguments
 * unchanged to its own m_*Delegate field when that field is set, and otherwise returns without
 * doing anything. The internal constructor sets m_dwCookie to zero and clears every delegate
 * field, so nothing is forwarded until a delegate is assigned.
 */
namespace STOCKCHARTXLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID makes the interface stand for one already defined on the COM side,
    /// so the GUID must stay equal to that event interface's id. InterfaceIsIDispatch means every
    /// call arrives through IDispatch::Invoke and is matched by DispId, not by member position, so
    /// the DispIds must not be renumbered.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("6005828E-C667-45E2-B533-71090FEA9B7A")]
    public interface _DStockChartXEvents {

        /// <summary>
        /// The BStr marshaling converts the incoming COM string to a managed string before the sink
        /// runs; a null BSTR arrives as null. PreserveSig keeps the void signature as declared,
        /// with no HRESULT translation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name) ;

        /// <summary>
        /// Has the same single-string shape as SelectSeries; only the DispId, 2 rather than 1,
        /// tells the two apart on the dispatch path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name) ;

        /// <summary>
        /// ComAliasName only records the stdole pixel alias for type-library tools; X and Y still
        /// arrive as plain 32-bit ints, and Record is passed alongside them unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseMove([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int Y, int Record) ;

        /// <summary>
        /// The single int panel number is the whole payload, and the sink hands it on as received.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Paint(int Panel) ;

        /// <summary>
        /// Carries no arguments, so a handler receives only the fact that the call happened; the
        /// same holds for every parameterless member below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Scroll() ;

        /// <summary>
        /// This is the only item event that also carries a StudyType. Enum parameters are marshaled
        /// as their underlying integer values, so a number with no named member still arrives
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemRightClick(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, STOCKCHARTXLib.StudyType lineStudyType, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int Y) ;

        /// <summary>
        /// Left click, double click and mouse move on an item share this four-argument shape:
        /// object type, name, then the X and Y pixel ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemLeftClick(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int Y) ;

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemDoubleClick(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int Y) ;

        /// <summary>
        /// DispIds 7, 8 and 9 are the only thing separating the three item events that share this
        /// argument shape, so swapping them would route callbacks to the wrong handler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemMouseMove(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int Y) ;

        /// <summary>
        /// Reports a problem as a single BSTR description; the interface has no error code or
        /// return value to go with it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description) ;

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseEnter() ;

        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseExit() ;

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowInfoPanel() ;

        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Zoom() ;

        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnLButtonDown() ;

        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnLButtonUp() ;

        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowDialog() ;

        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HideDialog() ;

        /// <summary>
        /// The name and id arrive as a pair in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnumIndicator([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndicatorName, int IndicatorID) ;

        /// <summary>
        /// Uses the same name-and-id pair shape as EnumIndicator, with DispId 20 in place of 19.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnumPriceStyle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string PriceStyleName, int PriceStyleID) ;

        /// <summary>
        /// -600 is the standard OLE stock id for Click, so it sits outside the 1 to 36 run, and
        /// numbering resumes at 21 with OnRButtonDown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-600)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Click() ;

        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnRButtonDown() ;

        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnRButtonUp() ;

        /// <summary>
        /// The three values are 16-bit shorts, so any wider value from the COM side must already
        /// fit in that range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnChar(short nChar, short nRepCnt, short nFlags) ;

        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnKeyUp(short nChar, short nRepCnt, short nFlags) ;

        /// <summary>
        /// SeriesType is marshaled as its underlying integer, like the other enum parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnumSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int Panel, STOCKCHARTXLib.SeriesType TypeOfSeries) ;

        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DialogCancel() ;

        /// <summary>
        /// The two panel numbers are passed in the order FromPanel, ToPanel, and the sink keeps
        /// that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SeriesMoved([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int FromPanel, int ToPanel) ;

        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DoubleClick() ;

        /// <summary>
        /// The study type comes before the name here, the reverse of the name-first order used by
        /// the item events.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UserDrawingComplete(STOCKCHARTXLib.StudyType StudyType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name) ;

        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CustomIndicatorNeedData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndicatorName) ;

        /// <summary>
        /// Two BSTR names are followed by a short Direction, which is passed on unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TrendLinePenetration([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TrendLineName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SeriesName, short Direction) ;

        /// <summary>
        /// DispIds 32 to 36 come last in the interface but first in the sink class; this works
        /// because dispatch looks methods up by DispId, not by position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BarMove(int Record) ;

        /// <summary>
        /// CloseOrder, ChangeOrderPrice, ClosePosition and ReversePosition each identify their
        /// target only by a string key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CloseOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string orderKey) ;

        /// <summary>
        /// The price arrives as a COM double, which maps directly to a managed double with no
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangeOrderPrice([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string orderKey, double Price) ;

        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClosePosition([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string positionKey) ;

        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReversePosition([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string positionKey) ;
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed partial class _DStockChartXEvents_SinkHelper : STOCKCHARTXLib._DStockChartXEvents {
        
        /// <summary>
        /// Each sink method follows this pattern, and ClassInterfaceType.None on the class means
        /// COM sees only the _DStockChartXEvents methods, not a generated class interface. The
        /// field holds whichever delegate was assigned for this event.
        /// </summary>
        public void BarMove(int record) {
            // When no delegate is assigned, the method returns at once, so a callback nobody
            // listens to is a silent no-op rather than a null dereference.
            if ((m_BarMoveDelegate != null)) {
                m_BarMoveDelegate.Invoke(record);
            }
        }
        
        /// <summary>
        /// Forwards the order key string exactly as marshaled, so null or empty keys reach the
        /// delegate untouched.
        /// </summary>
        public void CloseOrder(string orderKey) {
            if ((m_CloseOrderDelegate != null)) {
                m_CloseOrderDelegate.Invoke(orderKey);
            }
        }
        
        /// <summary>
        /// Both the key and the double price are passed in interface order, for example ("A", 12.5)
        /// arrives as ("A", 12.5).
        /// </summary>
        public void ChangeOrderPrice(string orderKey, double price) {
            if ((m_ChangeOrderPriceDelegate != null)) {
                m_ChangeOrderPriceDelegate.Invoke(orderKey, price);
            }
        }
        
        public void ClosePosition(string positionKey) {
            if ((m_ClosePositionDelegate != null)) {
                m_ClosePositionDelegate.Invoke(positionKey);
            }
        }
        
        /// <summary>
        /// Uses the same null-guarded forwarding as ClosePosition, with a separate delegate field,
        /// so each event can be subscribed to on its own.
        /// </summary>
        public void ReversePosition(string positionKey) {
            if ((m_ReversePositionDelegate != null)) {
                m_ReversePositionDelegate.Invoke(positionKey);
            }
        }
        
        public void SelectSeries(string name) {
            if ((m_SelectSeriesDelegate != null)) {
                m_SelectSeriesDelegate.Invoke(name);
            }
        }
        
        public void DeleteSeries(string name) {
            if ((m_DeleteSeriesDelegate != null)) {
                m_DeleteSeriesDelegate.Invoke(name);
            }
        }
        
        /// <summary>
        /// X, Y and record are handed on in the same order the interface declares them; reordering
        /// the Invoke arguments would swap coordinates for handlers.
        /// </summary>
        public void MouseMove(int x, int y, int record) {
            if ((m_MouseMoveDelegate != null)) {
                m_MouseMoveDelegate.Invoke(x, y, record);
            }
        }
        
        /// <summary>
        /// The panel number goes on unchanged, with no range check, so any int the COM side sends
        /// reaches the handler.
        /// </summary>
        public void Paint(int panel) {
            if ((m_PaintDelegate != null)) {
                m_PaintDelegate.Invoke(panel);
            }
        }
        
        public void Scroll() {
            if ((m_ScrollDelegate != null)) {
                m_ScrollDelegate.Invoke();
            }
        }
        
        /// <summary>
        /// The argument list mirrors the interface order exactly, type, name, study type, x, y,
        /// because the sink fills the interface slot for DispId 6.
        /// </summary>
        public void ItemRightClick(STOCKCHARTXLib.ObjectType objectType, string name, STOCKCHARTXLib.StudyType lineStudyType, int x, int y) {
            if ((m_ItemRightClickDelegate != null)) {
                m_ItemRightClickDelegate.Invoke(objectType, name, lineStudyType, x, y);
            }
        }
        
        /// <summary>
        /// ItemLeftClick, ItemDoubleClick and ItemMouseMove use separate delegate fields even
        /// though they share a signature, so one handler does not receive another's events.
        /// </summary>
        public void ItemLeftClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            if ((m_ItemLeftClickDelegate != null)) {
                m_ItemLeftClickDelegate.Invoke(objectType, name, x, y);
            }
        }
        
        public void ItemDoubleClick(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            if ((m_ItemDoubleClickDelegate != null)) {
                m_ItemDoubleClickDelegate.Invoke(objectType, name, x, y);
            }
        }
        
        public void ItemMouseMove(STOCKCHARTXLib.ObjectType objectType, string name, int x, int y) {
            if ((m_ItemMouseMoveDelegate != null)) {
                m_ItemMouseMoveDelegate.Invoke(objectType, name, x, y);
            }
        }
        
        /// <summary>
        /// The description string is the only information forwarded, so a handler cannot tell error
        /// kinds apart except by its text.
        /// </summary>
        public void OnError(string description) {
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate.Invoke(description);
            }
        }
        
        public void MouseEnter() {
            if ((m_MouseEnterDelegate != null)) {
                m_MouseEnterDelegate.Invoke();
            }
        }
        
        public void MouseExit() {
            if ((m_MouseExitDelegate != null)) {
                m_MouseExitDelegate.Invoke();
            }
        }
        
        public void ShowInfoPanel() {
            if ((m_ShowInfoPanelDelegate != null)) {
                m_ShowInfoPanelDelegate.Invoke();
            }
        }
        
        /// <summary>
        /// With no arguments, the guard plus Invoke is the whole body; the same holds for the other
        /// parameterless handlers.
        /// </summary>
        public void Zoom() {
            if ((m_ZoomDelegate != null)) {
                m_ZoomDelegate.Invoke();
            }
        }
        
        public void OnLButtonDown() {
            if ((m_OnLButtonDownDelegate != null)) {
                m_OnLButtonDownDelegate.Invoke();
            }
        }
        
        public void OnLButtonUp() {
            if ((m_OnLButtonUpDelegate != null)) {
                m_OnLButtonUpDelegate.Invoke();
            }
        }
        
        public void ShowDialog() {
            if ((m_ShowDialogDelegate != null)) {
                m_ShowDialogDelegate.Invoke();
            }
        }
        
        public void HideDialog() {
            if ((m_HideDialogDelegate != null)) {
                m_HideDialogDelegate.Invoke();
            }
        }
        
        /// <summary>
        /// The name and id are forwarded as a pair in one delegate call, so a handler that collects
        /// them receives one pair per callback.
        /// </summary>
        public void EnumIndicator(string indicatorName, int indicatorId) {
            if ((m_EnumIndicatorDelegate != null)) {
                m_EnumIndicatorDelegate.Invoke(indicatorName, indicatorId);
            }
        }
        
        public void EnumPriceStyle(string priceStyleName, int priceStyleId) {
            if ((m_EnumPriceStyleDelegate != null)) {
                m_EnumPriceStyleDelegate.Invoke(priceStyleName, priceStyleId);
            }
        }
        
        /// <summary>
        /// Runs when the COM side raises DispId -600; the sink method name, not the number, is what
        /// ties it to Click here.
        /// </summary>
        public void Click() {
            if ((m_ClickDelegate != null)) {
                m_ClickDelegate.Invoke();
            }
        }
        
        public void OnRButtonDown() {
            if ((m_OnRButtonDownDelegate != null)) {
                m_OnRButtonDownDelegate.Invoke();
            }
        }
        
        public void OnRButtonUp() {
            if ((m_OnRButtonUpDelegate != null)) {
                m_OnRButtonUpDelegate.Invoke();
            }
        }
        
        /// <summary>
        /// The three shorts are forwarded without widening, so handlers see the same 16-bit values
        /// the COM side sent.
        /// </summary>
        public void OnChar(short nChar, short nRepCnt, short nFlags) {
            if ((m_OnCharDelegate != null)) {
                m_OnCharDelegate.Invoke(nChar, nRepCnt, nFlags);
            }
        }
        
        public void OnKeyUp(short nChar, short nRepCnt, short nFlags) {
            if ((m_OnKeyUpDelegate != null)) {
                m_OnKeyUpDelegate.Invoke(nChar, nRepCnt, nFlags);
            }
        }
        
        /// <summary>
        /// The enum value reaches the delegate as received, including values that have no named
        /// SeriesType member.
        /// </summary>
        public void EnumSeries(string name, int panel, STOCKCHARTXLib.SeriesType typeOfSeries) {
            if ((m_EnumSeriesDelegate != null)) {
                m_EnumSeriesDelegate.Invoke(name, panel, typeOfSeries);
            }
        }
        
        public void DialogCancel() {
            if ((m_DialogCancelDelegate != null)) {
                m_DialogCancelDelegate.Invoke();
            }
        }
        
        /// <summary>
        /// Keeping fromPanel before toPanel matters, since swapping them would report the move in
        /// the opposite direction.
        /// </summary>
        public void SeriesMoved(string name, int fromPanel, int toPanel) {
            if ((m_SeriesMovedDelegate != null)) {
                m_SeriesMovedDelegate.Invoke(name, fromPanel, toPanel);
            }
        }
        
        public void DoubleClick() {
            if ((m_DoubleClickDelegate != null)) {
                m_DoubleClickDelegate.Invoke();
            }
        }
        
        /// <summary>
        /// The study type comes first and the name second, matching DispId 29's declared order.
        /// </summary>
        public void UserDrawingComplete(STOCKCHARTXLib.StudyType studyType, string name) {
            if ((m_UserDrawingCompleteDelegate != null)) {
                m_UserDrawingCompleteDelegate.Invoke(studyType, name);
            }
        }
        
        /// <summary>
        /// Only the indicator name is forwarded; the handler gets no data here, only which
        /// indicator the call is about.
        /// </summary>
        public void CustomIndicatorNeedData(string indicatorName) {
            if ((m_CustomIndicatorNeedDataDelegate != null)) {
                m_CustomIndicatorNeedDataDelegate.Invoke(indicatorName);
            }
        }
        
        /// <summary>
        /// Two names and a short direction are forwarded in declared order; the short is not
        /// converted.
        /// </summary>
        public void TrendLinePenetration(string trendLineName, string seriesName, short direction) {
            if ((m_TrendLinePenetrationDelegate != null)) {
                m_TrendLinePenetrationDelegate.Invoke(trendLineName, seriesName, direction);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink, and it
        /// starts with nothing subscribed.
        /// </summary>
        internal _DStockChartXEvents_SinkHelper() {
            // m_dwCookie starts at zero alongside the cleared delegates.
            m_dwCookie = 0;
            // Setting every delegate field to null here makes each sink method's guard skip its
            // Invoke until a delegate is assigned.
            m_BarMoveDelegate = null;
            m_CloseOrderDelegate = null;
            m_ChangeOrderPriceDelegate = null;
            m_ClosePositionDelegate = null;
            m_ReversePositionDelegate = null;
            m_SelectSeriesDelegate = null;
            m_DeleteSeriesDelegate = null;
            m_MouseMoveDelegate = null;
            m_PaintDelegate = null;
            m_ScrollDelegate = null;
            m_ItemRightClickDelegate = null;
            m_ItemLeftClickDelegate = null;
            m_ItemDoubleClickDelegate = null;
            m_ItemMouseMoveDelegate = null;
            m_OnErrorDelegate = null;
            m_MouseEnterDelegate = null;
            m_MouseExitDelegate = null;
            m_ShowInfoPanelDelegate = null;
            m_ZoomDelegate = null;
            m_OnLButtonDownDelegate = null;
            m_OnLButtonUpDelegate = null;
            m_ShowDialogDelegate = null;
            m_HideDialogDelegate = null;
            m_EnumIndicatorDelegate = null;
            m_EnumPriceStyleDelegate = null;
            m_ClickDelegate = null;
            m_OnRButtonDownDelegate = null;
            m_OnRButtonUpDelegate = null;
            m_OnCharDelegate = null;
            m_OnKeyUpDelegate = null;
            m_EnumSeriesDelegate = null;
            m_DialogCancelDelegate = null;
            m_SeriesMovedDelegate = null;
            m_DoubleClickDelegate = null;
            m_UserDrawingCompleteDelegate = null;
            m_CustomIndicatorNeedDataDelegate = null;
            // After this last assignment all 36 event delegates are null, one for each DispId the
            // interface declares.
            m_TrendLinePenetrationDelegate = null;
        }
    }
}
