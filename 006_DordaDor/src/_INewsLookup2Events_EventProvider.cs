/*
 * Exposes six C# events for a COM object's news notifications: headlines, config, story, story
 * counts, other messages and errors. All six share one connection point and one list of sink
 * helpers. Whichever add runs first calls Init, and every add advises its own helper that has only
 * that event's delegate field set. A remove matches only helpers whose field for its own event
 * equals the handler, and then unadvises that helper. Removing the last helper of any event kind
 * releases the connection point and clears the list, so the next add of any event calls Init
 * again.
 */
#pragma warning disable 1591

namespace DordaDor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _INewsLookup2Events_EventProvider : _INewsLookup2Events_Event, IDisposable
    {

        /// <summary>
        /// Runs only while the connection point is null, on the first add or after the last helper
        /// was removed. It fills the connection point and a new empty list together.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pIConnectionPoint = null;
            // These 16 bytes are the identifier of the event interface. FindConnectionPoint uses
            // it to pick the matching connection point from the container.
            Guid eventInterfaceId = new Guid(new byte[] {
                    56,
                    48,
                    82,
                    218,
                    22,
                    89,
                    171,
                    64,
                    182,
                    245,
                    207,
                    198,
                    178,
                    41,
                    211,
                    123});
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pIConnectionPoint);
            m_ConnectionPoint = pIConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        #region _INewsLookup2Events_Event Members

        public event _INewsLookup2Events_OnNewsHeadlinesMsgEventHandler OnNewsHeadlinesMsg
        {
            add
            {
                // All six events lock the same provider instance, so adds and removes on different
                // events are also serialized against one another.
                lock (this)
                {
                    // The connection point is null both before the first add and after the last
                    // remove. Either way, Init rebuilds it together with the list.
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = new DordaDor._INewsLookup2Events_SinkHelper();
                    int tempCookie = 0;
                    // The new helper is the sink that the COM object will call. The cookie
                    // returned by Advise is the only key Unadvise accepts later.
                    m_ConnectionPoint.Advise(_INewsLookup2Events_SinkHelper, out tempCookie);
                    _INewsLookup2Events_SinkHelper.m_dwCookie = tempCookie;
                    // Only the headlines delegate is set on this helper. Its other delegate fields
                    // stay unset, which keeps the removes of other events from matching it.
                    _INewsLookup2Events_SinkHelper.m_OnNewsHeadlinesMsgDelegate = value;
                    m_aEventSinkHelpers.Add(_INewsLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // The list is null when no handler of any of the six events is registered, so
                    // the remove returns without doing anything.
                    if ((m_aEventSinkHelpers != null))
                    {
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < Count))
                        {
                            do
                            {
                                DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = ((DordaDor._INewsLookup2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                                // The null check skips helpers that were added for other events.
                                // Equals matches a handler with the same target and method, even
                                // as a separate delegate instance.
                                if (((_INewsLookup2Events_SinkHelper.m_OnNewsHeadlinesMsgDelegate != null)
                                            && _INewsLookup2Events_SinkHelper.m_OnNewsHeadlinesMsgDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_INewsLookup2Events_SinkHelper.m_dwCookie);
                                    // For example, with one headlines helper and one error helper,
                                    // Count is 2. Removing the headlines handler unadvises only
                                    // its helper, and the connection point stays open for the
                                    // error helper.
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        public event _INewsLookup2Events_OnNewsConfigMsgEventHandler OnNewsConfigMsg
        {
            add
            {
                lock (this)
                {
                    // Any of the six adds may be the first one. Whichever runs first performs Init
                    // for all of them.
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = new DordaDor._INewsLookup2Events_SinkHelper();
                    int tempCookie = 0;
                    m_ConnectionPoint.Advise(_INewsLookup2Events_SinkHelper, out tempCookie);
                    _INewsLookup2Events_SinkHelper.m_dwCookie = tempCookie;
                    // Storing the delegate after Advise means a COM call arriving in between finds
                    // this field still unset on the helper.
                    _INewsLookup2Events_SinkHelper.m_OnNewsConfigMsgDelegate = value;
                    m_aEventSinkHelpers.Add(_INewsLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if ((m_aEventSinkHelpers != null))
                    {
                        // Count is captured once before the loop. The loop ends right after any
                        // RemoveAt, so the shrunken list is never indexed past its end.
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < Count))
                        {
                            do
                            {
                                DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = ((DordaDor._INewsLookup2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                                // Helpers created by the other five events have no config
                                // delegate, so only config subscriptions can match here.
                                if (((_INewsLookup2Events_SinkHelper.m_OnNewsConfigMsgDelegate != null)
                                            && _INewsLookup2Events_SinkHelper.m_OnNewsConfigMsgDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_INewsLookup2Events_SinkHelper.m_dwCookie);
                                    // When Count is 1, the matched helper was the only one of any
                                    // kind. Its removal empties the list, and the shared
                                    // connection point is then released.
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        public event _INewsLookup2Events_OnNewsStoryMsgEventHandler OnNewsStoryMsg
        {
            add
            {
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = new DordaDor._INewsLookup2Events_SinkHelper();
                    int tempCookie = 0;
                    // Each add of the same handler advises a separate helper and gets its own
                    // cookie. Two adds therefore need two removes.
                    m_ConnectionPoint.Advise(_INewsLookup2Events_SinkHelper, out tempCookie);
                    _INewsLookup2Events_SinkHelper.m_dwCookie = tempCookie;
                    _INewsLookup2Events_SinkHelper.m_OnNewsStoryMsgDelegate = value;
                    m_aEventSinkHelpers.Add(_INewsLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // Removing a handler that was never added, or one that is already gone, leaves
                    // everything as it was.
                    if ((m_aEventSinkHelpers != null))
                    {
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < Count))
                        {
                            do
                            {
                                DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = ((DordaDor._INewsLookup2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                                // The search goes from index 0 upward and stops at the first
                                // helper whose story delegate matches.
                                if (((_INewsLookup2Events_SinkHelper.m_OnNewsStoryMsgDelegate != null)
                                            && _INewsLookup2Events_SinkHelper.m_OnNewsStoryMsgDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_INewsLookup2Events_SinkHelper.m_dwCookie);
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    // ReleaseComObject drops this wrapper's reference to the
                                    // connection point. Nulling both fields afterwards makes the
                                    // next add go through Init.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        public event _INewsLookup2Events_OnNewsStoryCountsMsgEventHandler OnNewsStoryCountsMsg
        {
            add
            {
                // The lock makes the null check and Init one step, so two first adds cannot both
                // call Init.
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = new DordaDor._INewsLookup2Events_SinkHelper();
                    int tempCookie = 0;
                    // If Advise throws, the helper is never stored, so no remove can find an
                    // unadvised helper.
                    m_ConnectionPoint.Advise(_INewsLookup2Events_SinkHelper, out tempCookie);
                    _INewsLookup2Events_SinkHelper.m_dwCookie = tempCookie;
                    _INewsLookup2Events_SinkHelper.m_OnNewsStoryCountsMsgDelegate = value;
                    m_aEventSinkHelpers.Add(_INewsLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if ((m_aEventSinkHelpers != null))
                    {
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        // The guard prevents the do-while from reading index 0 of an empty list.
                        // This matters because the body of a do-while always runs once.
                        if ((0 < Count))
                        {
                            do
                            {
                                DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = ((DordaDor._INewsLookup2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                                // Only the story counts delegate is compared. Helpers for other
                                // events have this field unset and are passed over.
                                if (((_INewsLookup2Events_SinkHelper.m_OnNewsStoryCountsMsgDelegate != null)
                                            && _INewsLookup2Events_SinkHelper.m_OnNewsStoryCountsMsgDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    // RemoveAt comes before Unadvise, so the helper has already
                                    // left the list even if Unadvise throws.
                                    m_ConnectionPoint.Unadvise(_INewsLookup2Events_SinkHelper.m_dwCookie);
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        public event _INewsLookup2Events_OnOtherMsgEventHandler OnOtherMsg
        {
            add
            {
                lock (this)
                {
                    // After the last handler of any event was removed, this add starts a fresh
                    // connection through Init.
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = new DordaDor._INewsLookup2Events_SinkHelper();
                    int tempCookie = 0;
                    m_ConnectionPoint.Advise(_INewsLookup2Events_SinkHelper, out tempCookie);
                    _INewsLookup2Events_SinkHelper.m_dwCookie = tempCookie;
                    // The helper carries just the other-message delegate, and it joins the same
                    // shared list as the helpers of the other five events.
                    _INewsLookup2Events_SinkHelper.m_OnOtherMsgDelegate = value;
                    m_aEventSinkHelpers.Add(_INewsLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if ((m_aEventSinkHelpers != null))
                    {
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < Count))
                        {
                            // Every path out of the loop either runs off the end with no match or
                            // breaks right after the single removal.
                            do
                            {
                                DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = ((DordaDor._INewsLookup2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                                // A handler registered for another event is not found here, even
                                // if it is the same delegate, because only this event's field is
                                // compared.
                                if (((_INewsLookup2Events_SinkHelper.m_OnOtherMsgDelegate != null)
                                            && _INewsLookup2Events_SinkHelper.m_OnOtherMsgDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_INewsLookup2Events_SinkHelper.m_dwCookie);
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        public event _INewsLookup2Events_OnErrorEventHandler OnError
        {
            add
            {
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = new DordaDor._INewsLookup2Events_SinkHelper();
                    int tempCookie = 0;
                    // Registration happens once per add. No check looks for an existing helper
                    // with the same delegate, so duplicates are kept as separate subscriptions.
                    m_ConnectionPoint.Advise(_INewsLookup2Events_SinkHelper, out tempCookie);
                    _INewsLookup2Events_SinkHelper.m_dwCookie = tempCookie;
                    _INewsLookup2Events_SinkHelper.m_OnErrorDelegate = value;
                    m_aEventSinkHelpers.Add(_INewsLookup2Events_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // No exception is raised for an unknown handler. The remove simply finds
                    // nothing and returns.
                    if ((m_aEventSinkHelpers != null))
                    {
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < Count))
                        {
                            do
                            {
                                DordaDor._INewsLookup2Events_SinkHelper _INewsLookup2Events_SinkHelper = ((DordaDor._INewsLookup2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                                // The error delegate field is set only on helpers created by the
                                // error add, so other helpers are skipped.
                                if (((_INewsLookup2Events_SinkHelper.m_OnErrorDelegate != null)
                                            && _INewsLookup2Events_SinkHelper.m_OnErrorDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_INewsLookup2Events_SinkHelper.m_dwCookie);
                                    // Any helpers that are left keep the connection point alive.
                                    // Only the removal that empties the list releases it.
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        #endregion

        #region Constructor
        public _INewsLookup2Events_EventProvider(object container)
        {
            // The container is cast once and kept. Init reads it each time the connection point
            // must be obtained again.
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        #endregion

        #region Fields
        /// <summary>
        /// This is the object whose connection point Init looks up. It is set only in the
        /// constructor.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per successful add across all six events. It is null when no
        /// subscription exists.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This is the shared connection point for all six events. It is null until the first add
        /// and again after the last remove.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        #endregion

        #region IDisposable Members

        public void Dispose() {
            // Calls Finalize directly, then SuppressFinalize keeps the garbage collector from
            // running the finalizer again for this object.
            Finalize();
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
#pragma warning restore 1591
