/*
 * Bridges a COM connection point to the .NET event pattern for four events, so callers can
 * subscribe with ordinary delegates. The constructor keeps the source object as an
 * IConnectionPointContainer, and the first add call runs Init, which looks up the connection point
 * for one event interface and starts an empty helper list. Every add advises a fresh sink helper
 * that holds one delegate and its cookie. Every remove finds the first helper with an equal
 * delegate for that event, unadvises it, and once the list empties releases the connection point,
 * so the next add starts over. All add and remove calls lock on the instance, which serializes
 * them.
 */
namespace DordaDor {
    internal sealed partial class _ISymbolLookup4Events_EventProvider : _ISymbolLookup4Events_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor and kept for the object's life; Init asks it again for the
        /// connection point each time the list has emptied.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add call, in add order; null until the first add and
        /// again after the last helper is removed.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; the add methods test this field to decide whether Init must
        /// run first.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The interface ID is built from its 16 raw bytes; FindConnectionPoint matches it
            // against the outgoing interfaces the container offers.
            System.Guid eventInterfaceId = new System.Guid(new byte[] { 123, 158, 176, 98, 8, 193, 34, 66, 177, 159, 126, 189, 14, 116, 113, 75 });
            // A failing HRESULT surfaces as an exception here, before m_ConnectionPoint is
            // assigned, so the field stays null and a later add retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            // The list is created only after the lookup succeeds, so both fields become non-null
            // together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Builds a new subscription for each call; adding the same handler twice advises two
        /// helpers, and both are called until each is removed separately.
        /// </summary>
        public void add_OnSymbolByFilterMsg(_ISymbolLookup4Events_OnSymbolByFilterMsgEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // Each helper carries a single delegate, so one COM connection exists per
                // subscribed handler rather than one shared by all.
                _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper = new _ISymbolLookup4Events_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source as the sink it will call; the returned
                // cookie is the only way to cancel that connection later.
                m_ConnectionPoint.Advise(_ISymbolLookup4Events_SinkHelper, out cookie);
                // Stored on the helper so remove can pass it to Unadvise without a separate lookup
                // table.
                _ISymbolLookup4Events_SinkHelper.m_dwCookie = cookie;
                _ISymbolLookup4Events_SinkHelper.m_OnSymbolByFilterMsgDelegate = handler;
                // The helper is added only after Advise returns, so if Advise throws, the list
                // holds no entry without a cookie.
                m_aEventSinkHelpers.Add(_ISymbolLookup4Events_SinkHelper);
            }
        }
        
        /// <summary>
        /// Does nothing if no handler was ever added or if no helper holds a delegate equal to this
        /// one.
        /// </summary>
        public void remove_OnSymbolByFilterMsg(_ISymbolLookup4Events_OnSymbolByFilterMsgEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper;
                    // The count is read before removal; cnt of 1 means the helper about to go is
                    // the last, for example one subscription left leads to cnt 1 and a full
                    // release.
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < cnt); 
                        index = (index + 1)) {
                        _ISymbolLookup4Events_SinkHelper = ((_ISymbolLookup4Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A helper whose field for this event is null is passed over, so helpers
                        // registered for other events never match. Delegate Equals compares target
                        // and method, so a newly created delegate for the same method and object
                        // still matches.
                        if (((_ISymbolLookup4Events_SinkHelper.m_OnSymbolByFilterMsgDelegate != null) 
                                    && _ISymbolLookup4Events_SinkHelper.m_OnSymbolByFilterMsgDelegate.Equals(handler))) {
                            // Only the entry at index is removed, and the loop stops right after,
                            // so shifting indices never matter.
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Cancels the COM connection for this helper only; other helpers keep
                            // receiving calls.
                            m_ConnectionPoint.Unadvise(_ISymbolLookup4Events_SinkHelper.m_dwCookie);
                            // When the last subscription goes, the connection point is released
                            // and both fields are cleared, returning the object to its state
                            // before the first add.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so one remove call undoes exactly one
                            // matching add.
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_OnSymbolByFilterMsg, but the handler goes into the helper's SIC-code
        /// delegate field.
        /// </summary>
        public void add_OnSymbolBySICCodeMsg(_ISymbolLookup4Events_OnSymbolBySICCodeMsgEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper = new _ISymbolLookup4Events_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ISymbolLookup4Events_SinkHelper, out cookie);
                _ISymbolLookup4Events_SinkHelper.m_dwCookie = cookie;
                _ISymbolLookup4Events_SinkHelper.m_OnSymbolBySICCodeMsgDelegate = handler;
                m_aEventSinkHelpers.Add(_ISymbolLookup4Events_SinkHelper);
            }
        }
        
        /// <summary>
        /// Mirrors remove_OnSymbolByFilterMsg, matching on the SIC-code delegate field.
        /// </summary>
        public void remove_OnSymbolBySICCodeMsg(_ISymbolLookup4Events_OnSymbolBySICCodeMsgEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper;
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < cnt); 
                        index = (index + 1)) {
                        _ISymbolLookup4Events_SinkHelper = ((_ISymbolLookup4Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((_ISymbolLookup4Events_SinkHelper.m_OnSymbolBySICCodeMsgDelegate != null) 
                                    && _ISymbolLookup4Events_SinkHelper.m_OnSymbolBySICCodeMsgDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(_ISymbolLookup4Events_SinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same steps as the other add methods, storing the handler in the NAICS-code delegate
        /// field.
        /// </summary>
        public void add_OnSymbolByNAICSCodeMsg(_ISymbolLookup4Events_OnSymbolByNAICSCodeMsgEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper = new _ISymbolLookup4Events_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ISymbolLookup4Events_SinkHelper, out cookie);
                _ISymbolLookup4Events_SinkHelper.m_dwCookie = cookie;
                _ISymbolLookup4Events_SinkHelper.m_OnSymbolByNAICSCodeMsgDelegate = handler;
                m_aEventSinkHelpers.Add(_ISymbolLookup4Events_SinkHelper);
            }
        }
        
        /// <summary>
        /// Mirrors the other remove methods, matching on the NAICS-code delegate field.
        /// </summary>
        public void remove_OnSymbolByNAICSCodeMsg(_ISymbolLookup4Events_OnSymbolByNAICSCodeMsgEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper;
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < cnt); 
                        index = (index + 1)) {
                        _ISymbolLookup4Events_SinkHelper = ((_ISymbolLookup4Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((_ISymbolLookup4Events_SinkHelper.m_OnSymbolByNAICSCodeMsgDelegate != null) 
                                    && _ISymbolLookup4Events_SinkHelper.m_OnSymbolByNAICSCodeMsgDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(_ISymbolLookup4Events_SinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same subscription steps, storing the handler in the error delegate field.
        /// </summary>
        public void add_OnErrorMsg(_ISymbolLookup4Events_OnErrorMsgEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper = new _ISymbolLookup4Events_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ISymbolLookup4Events_SinkHelper, out cookie);
                _ISymbolLookup4Events_SinkHelper.m_dwCookie = cookie;
                _ISymbolLookup4Events_SinkHelper.m_OnErrorMsgDelegate = handler;
                m_aEventSinkHelpers.Add(_ISymbolLookup4Events_SinkHelper);
            }
        }
        
        /// <summary>
        /// Mirrors the other remove methods, matching on the error delegate field.
        /// </summary>
        public void remove_OnErrorMsg(_ISymbolLookup4Events_OnErrorMsgEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    _ISymbolLookup4Events_SinkHelper _ISymbolLookup4Events_SinkHelper;
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < cnt); 
                        index = (index + 1)) {
                        _ISymbolLookup4Events_SinkHelper = ((_ISymbolLookup4Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((_ISymbolLookup4Events_SinkHelper.m_OnErrorMsgDelegate != null) 
                                    && _ISymbolLookup4Events_SinkHelper.m_OnErrorMsgDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(_ISymbolLookup4Events_SinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        public _ISymbolLookup4Events_EventProvider(object pContainer) {
            {
                // The cast throws InvalidCastException at once if the object does not expose
                // IConnectionPointContainer; no connection is made until the first add.
                m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
            }
        }
        
        public void Dispose() {
            {
                // Runs the finalization logic directly, on the calling thread.
                Finalize();
                // Keeps the garbage collector from running the finalizer a second time after
                // Dispose has already done that work.
                System.GC.SuppressFinalize(this);
            }
        }
    }
}
