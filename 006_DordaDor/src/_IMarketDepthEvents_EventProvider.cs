/*
 * Bridges a COM object's event connection point to .NET delegates for five kinds of market-depth
 * message: update, system, other, error and timestamp. The constructor keeps the object as a
 * connection point container. The first handler added for any kind looks up the single connection
 * point and creates the shared helper list. Every add creates a fresh sink helper that holds just
 * that one delegate, advises it on the point and stores it with its cookie; every remove finds the
 * first helper holding an equal delegate, unadvises it by cookie and drops it. All add and remove
 * calls lock the provider instance and share one list and one point, so removing the last helper
 * of any kind releases the point and resets state for the next add.
 */
namespace DordaDor
{
    internal sealed partial class _IMarketDepthEvents_EventProvider : _IMarketDepthEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The object passed to the constructor, cast once; Init asks it for the connection point
        /// whenever the provider starts again from an empty state.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, across all five event kinds. It is null before
        /// the first add and again after the last helper is removed, which the remove methods treat
        /// as nothing subscribed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add; it is released and set back to null when the helper list
        /// empties, so a later add calls Init again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called only under the instance lock and only when m_ConnectionPoint is null. It replaces
        /// any old helper list with a new empty one, so it must run before Advise and Add in the
        /// add methods.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The byte array is the identifier of the event interface that the connection point is
            // looked up by.
            System.Guid eventInterfaceId = new System.Guid(new byte[] { 0x8B, 0x4E, 0x0E, 0xED, 0x90, 0xC6, 0xBA, 0x41, 0x9C, 0xF6, 0x21, 0xF8, 0x46, 0x45, 0xF4, 0x3E });
            // The point found here is stored before any helper is advised, and later adds reuse it
            // without another lookup.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Fire_OnUpdateMsg(_IMarketDepthEvents_Fire_OnUpdateMsgEventHandler handler)
        {
            // Entering and exiting the lock on this serializes every add and remove against the
            // others, so two threads never change the list, a cookie or the connection point at
            // once.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The null check makes Init run on the first add, and again after the last remove
                // has released the point.
                if (m_ConnectionPoint == null) Init();
                _IMarketDepthEvents_SinkHelper helper = new _IMarketDepthEvents_SinkHelper();
                int cookie;
                // Advise runs before the delegate is stored and the helper is listed. If Advise
                // throws, the helper is dropped, the list stays unchanged and the finally block
                // still releases the lock.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie returned by Advise is the only key Unadvise accepts later, so each
                // helper keeps its own.
                helper.m_dwCookie = cookie;
                helper.m_Fire_OnUpdateMsgDelegate = handler;
                // Adding the same handler twice creates two helpers with two cookies, and each one
                // needs its own remove.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_Fire_OnUpdateMsg(_IMarketDepthEvents_Fire_OnUpdateMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, either because no add has run yet or
                // because everything was removed, so the call does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before removal. The loop breaks right after RemoveAt, so
                    // the shifted indexes are never visited.
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < helperCount; index++)
                    {
                        _IMarketDepthEvents_SinkHelper helper = (_IMarketDepthEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Helpers for the other four kinds hold null here and are skipped.
                        // Delegate Equals compares method and target, so a different delegate
                        // instance wrapping the same method still matches. Only the first match is
                        // removed.
                        if ((null != helper.m_Fire_OnUpdateMsgDelegate) && helper.m_Fire_OnUpdateMsgDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The helper leaves the list before Unadvise runs, so if Unadvise
                            // throws, the helper is already gone from the list.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // helperCount is the size before removal, so 1 means the list is now
                            // empty for all five kinds. For example, with one update helper and
                            // two error helpers, removing an error handler sees 3 and keeps the
                            // point. The next removal sees 2, and only the third sees 1 and
                            // releases the point.
                            if (1 == helperCount)
                            {
                                // Releases the runtime wrapper for the connection point. Nulling
                                // both fields afterwards returns the provider to its starting
                                // state, so the next add calls Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_Fire_OnSystemMsg(_IMarketDepthEvents_Fire_OnSystemMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                _IMarketDepthEvents_SinkHelper helper = new _IMarketDepthEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Same sequence as the update-message add; only the system-message slot of the new
                // helper is filled.
                helper.m_Fire_OnSystemMsgDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_Fire_OnSystemMsg(_IMarketDepthEvents_Fire_OnSystemMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < helperCount; index++)
                    {
                        _IMarketDepthEvents_SinkHelper helper = (_IMarketDepthEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matches only helpers created by the system-message add; removing the
                        // last helper of any kind still releases the shared point below.
                        if ((null != helper.m_Fire_OnSystemMsgDelegate) && helper.m_Fire_OnSystemMsgDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (1 == helperCount)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_Fire_OnOtherMsg(_IMarketDepthEvents_Fire_OnOtherMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                _IMarketDepthEvents_SinkHelper helper = new _IMarketDepthEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Same sequence as the update-message add; only the other-message slot of the new
                // helper is filled.
                helper.m_Fire_OnOtherMsgDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_Fire_OnOtherMsg(_IMarketDepthEvents_Fire_OnOtherMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < helperCount; index++)
                    {
                        _IMarketDepthEvents_SinkHelper helper = (_IMarketDepthEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matches only helpers created by the other-message add; a handler that
                        // was never added leaves the list untouched.
                        if ((null != helper.m_Fire_OnOtherMsgDelegate) && helper.m_Fire_OnOtherMsgDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (1 == helperCount)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_Fire_OnErrorMsg(_IMarketDepthEvents_Fire_OnErrorMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                _IMarketDepthEvents_SinkHelper helper = new _IMarketDepthEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Same sequence as the update-message add; only the error-message slot of the new
                // helper is filled.
                helper.m_Fire_OnErrorMsgDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_Fire_OnErrorMsg(_IMarketDepthEvents_Fire_OnErrorMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < helperCount; index++)
                    {
                        _IMarketDepthEvents_SinkHelper helper = (_IMarketDepthEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matches only helpers created by the error-message add, and removes just
                        // the first equal one.
                        if ((null != helper.m_Fire_OnErrorMsgDelegate) && helper.m_Fire_OnErrorMsgDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (1 == helperCount)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_Fire_OnTimestampMsg(_IMarketDepthEvents_Fire_OnTimestampMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                _IMarketDepthEvents_SinkHelper helper = new _IMarketDepthEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Same sequence as the update-message add; only the timestamp-message slot of the
                // new helper is filled.
                helper.m_Fire_OnTimestampMsgDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_Fire_OnTimestampMsg(_IMarketDepthEvents_Fire_OnTimestampMsgEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < helperCount; index++)
                    {
                        _IMarketDepthEvents_SinkHelper helper = (_IMarketDepthEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matches only helpers created by the timestamp-message add, and removes
                        // just the first equal one.
                        if ((null != helper.m_Fire_OnTimestampMsgDelegate) && helper.m_Fire_OnTimestampMsgDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (1 == helperCount)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. No connection point is looked up until the first add.
        /// </summary>
        public _IMarketDepthEvents_EventProvider(object objectWithEvents)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objectWithEvents;
        }

        public void Dispose()
        {
            // Calls Finalize directly, then SuppressFinalize stops the garbage collector from
            // running it a second time for this object.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
