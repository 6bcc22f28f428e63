/*
 * Bridges .NET event subscriptions to a COM source's connection point for nine message events:
 * fundamental, summary, system, other, error, timestamp, update, regional and news. Each add_
 * method finds the connection point on first use, then registers a new sink helper with Advise and
 * stores the returned cookie and the caller's delegate on that helper. Each remove_ method finds
 * the first helper holding an equal delegate, Unadvises its cookie and drops it from the list. All
 * nine event pairs share one helper list and one connection point, so the connection point is
 * released only when the last helper of any event goes away. After that, the next add starts over
 * with Init, and every add and remove runs under a lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DordaDor
{
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class _ILevelOne2Events_EventProvider : _ILevelOne2Events_Event, IDisposable
    {
        /// <summary>
        /// Set from the object passed to the constructor and kept for the provider's lifetime, so
        /// Init can ask it again for a connection point after an earlier one was released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per successful add, across all nine events. It is null until the first
        /// add, and null again once the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: the add_ methods test it to decide whether to call Init, and
        /// the remove_ methods set it back to null together with the helper list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Only stores the container, and no connection point is looked up until a handler is
        /// added. The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _ILevelOne2Events_EventProvider(Object RCWObj)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWObj;
        }

        /// <summary>
        /// Asks the container for the connection point of the event interface identified by the
        /// GUID below and starts an empty helper list. It is called only from the add_ methods,
        /// while the lock is held and the connection point is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid eventInterfaceId = new Guid(new byte[] { 7, 32, 174, 0, 39, 15, 118, 75, 169, 71, 46, 51, 246, 64, 19, 25 });
            // If this throws, the two assignments below are skipped and the connection point stays
            // null, so the next add simply tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // A fresh list each time, matching the remove_ methods, which drop the old list when
            // they release the connection point.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes a handler to the fundamental message event. Each call makes its own Advise
        /// registration, so adding the same delegate twice gives two helpers and two cookies, and
        /// it needs two removes.
        /// </summary>
        public void add_OnFundamentalMsg(_ILevelOne2Events_OnFundamentalMsgEventHandler TheDelegate)
        {
            // Locking on the provider itself serialises every add and remove of every event,
            // because they all read and change the same list and connection point.
            Monitor.Enter(this);
            try
            {
                // True on the first add and again after the last helper was removed and the
                // connection point released.
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                // The connection point returns a cookie identifying this one registration. It is
                // kept on the helper because Unadvise needs exactly that cookie.
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                // Only the fundamental slot is filled here, and remove_OnFundamentalMsg matches
                // helpers on this slot alone.
                EventSinkHelper.m_OnFundamentalMsgDelegate = TheDelegate;
                // Reached only after Advise succeeded. If Init or Advise throws, no helper is
                // recorded and the finally block still releases the lock.
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose fundamental delegate equals the given one. A
        /// delegate that was never added, or a call before any add, changes nothing.
        /// </summary>
        public void remove_OnFundamentalMsg(_ILevelOne2Events_OnFundamentalMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // Null before the first add and after the connection point was released, which
                // makes a remove in those states a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read once before the loop. It stays correct because the loop
                    // breaks straight after its single RemoveAt.
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate equality compares target and method, so a new delegate built
                        // from the same object and method matches the one that was added.
                        if (EventSinkHelper.m_OnFundamentalMsgDelegate != null
                                        && EventSinkHelper.m_OnFundamentalMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The helper leaves the list first, then its cookie goes to Unadvise
                            // so the COM source stops calling it.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Count is the size before RemoveAt, so Count <= 1 means the list is
                            // now empty. Example: with a fundamental and a news handler added,
                            // Count is 2 when the fundamental one is removed, so the connection
                            // point stays; removing the news handler then sees Count 1 and tears
                            // it down.
                            if (Count <= 1)
                            {
                                // Releasing the connection point and nulling both fields returns
                                // the provider to its unconnected state, so the next add of any
                                // event goes through Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, so only one registration of a delegate
                            // added several times is removed per call.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same flow as the fundamental add, but the delegate goes in the summary slot. Since the
        /// list is shared, a summary add after any earlier add reuses the open connection point and
        /// skips Init.
        /// </summary>
        public void add_OnSummaryMsg(_ILevelOne2Events_OnSummaryMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                // Each summary handler gets its own cookie, even when an equal delegate is already
                // registered.
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                EventSinkHelper.m_OnSummaryMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers made by add_OnSummaryMsg, because it compares the summary slot.
        /// Teardown still depends on the shared count, so it happens only if this was the last
        /// helper of any event.
        /// </summary>
        public void remove_OnSummaryMsg(_ILevelOne2Events_OnSummaryMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnSummaryMsgDelegate != null
                                        && EventSinkHelper.m_OnSummaryMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // With, for example, two summary handlers and one error handler
                            // registered, Count is 3 here, so the connection point stays open.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a system message handler with a helper and cookie of its own, creating the
        /// connection point first if none is open.
        /// </summary>
        public void add_OnSystemMsg(_ILevelOne2Events_OnSystemMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                // The system slot is the one remove_OnSystemMsg compares, so this helper can only
                // be removed through that method.
                EventSinkHelper.m_OnSystemMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one system message registration. If the given delegate was never added for this
        /// event, the loop finds no match and nothing changes.
        /// </summary>
        public void remove_OnSystemMsg(_ILevelOne2Events_OnSystemMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnSystemMsgDelegate != null
                                        && EventSinkHelper.m_OnSystemMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie stored by add_OnSystemMsg is handed back here, ending
                            // that single registration.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a handler for the other message event, sharing the lock, list and connection
        /// point with the remaining events.
        /// </summary>
        public void add_OnOtherMsg(_ILevelOne2Events_OnOtherMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                // If Advise throws, the helper is never added to the list, while the connection
                // point found by Init stays open for later adds.
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                EventSinkHelper.m_OnOtherMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first registration whose other message delegate equals the argument.
        /// </summary>
        public void remove_OnOtherMsg(_ILevelOne2Events_OnOtherMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnOtherMsgDelegate != null
                                        && EventSinkHelper.m_OnOtherMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Example: when this is the only helper, Count is 1 and the connection
                            // point is released; a later add_OnOtherMsg then calls Init again.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers an error message handler, opening the connection point first if needed.
        /// </summary>
        public void add_OnErrorMsg(_ILevelOne2Events_OnErrorMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                // Only the error slot is filled, so this helper is found only by
                // remove_OnErrorMsg.
                EventSinkHelper.m_OnErrorMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one error message registration. An equal delegate added twice needs two calls to
        /// this method.
        /// </summary>
        public void remove_OnErrorMsg(_ILevelOne2Events_OnErrorMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnErrorMsgDelegate != null
                                        && EventSinkHelper.m_OnErrorMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // The count covers helpers of all nine events, not just error
                            // handlers.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a timestamp message handler through its own Advise call and cookie.
        /// </summary>
        public void add_OnTimestampMsg(_ILevelOne2Events_OnTimestampMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                // The timestamp delegate is stored after the cookie, with the lock held
                // throughout, so no remove can see the helper half set up.
                EventSinkHelper.m_OnTimestampMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first matching timestamp handler and leaves every other helper alone.
        /// </summary>
        public void remove_OnTimestampMsg(_ILevelOne2Events_OnTimestampMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnTimestampMsgDelegate != null
                                        && EventSinkHelper.m_OnTimestampMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count <= 1)
                            {
                                // From here the provider holds no connection point until the next
                                // add.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers an update message handler, sharing the single connection point with every
        /// other event.
        /// </summary>
        public void add_OnUpdateMsg(_ILevelOne2Events_OnUpdateMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                // A new registration is made even if an equal update delegate is already present.
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                EventSinkHelper.m_OnUpdateMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first update helper whose delegate equals the argument; a null argument
        /// never matches a stored delegate.
        /// </summary>
        public void remove_OnUpdateMsg(_ILevelOne2Events_OnUpdateMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnUpdateMsgDelegate != null
                                        && EventSinkHelper.m_OnUpdateMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // True only when the removed helper was the last one in the shared
                            // list.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a regional message handler in the same way as the other add_ methods.
        /// </summary>
        public void add_OnRegionalMsg(_ILevelOne2Events_OnRegionalMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                // Stored in the regional slot, which remove_OnRegionalMsg matches on.
                EventSinkHelper.m_OnRegionalMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one regional message registration, and the connection point too if that leaves
        /// the list empty.
        /// </summary>
        public void remove_OnRegionalMsg(_ILevelOne2Events_OnRegionalMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnRegionalMsgDelegate != null
                                        && EventSinkHelper.m_OnRegionalMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise uses the cookie this helper got from its own Advise call.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a news message handler, calling Init first when no connection point is open.
        /// </summary>
        public void add_OnNewsMsg(_ILevelOne2Events_OnNewsMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOne2Events_SinkHelper EventSinkHelper = new _ILevelOne2Events_SinkHelper();
                int tmp_Cookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                // Only the news slot is set, keeping this helper separate from helpers of other
                // events in the shared list.
                EventSinkHelper.m_OnNewsMsgDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first news handler equal to the argument; a remove before any add finds a
        /// null list and returns.
        /// </summary>
        public void remove_OnNewsMsg(_ILevelOne2Events_OnNewsMsgEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOne2Events_SinkHelper EventSinkHelper = (_ILevelOne2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnNewsMsgDelegate != null
                                        && EventSinkHelper.m_OnNewsMsgDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Example: with three news handlers, the first two removes see Count 3
                            // and then 2; only the third sees 1 and releases the connection point.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the class's Finalize cleanup right away, then tells the garbage collector not to
        /// run it again for this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
