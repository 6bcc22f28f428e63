/*
 * Links .NET handlers of one receive-data event to a COM object's connection point.
 * add_OnReceiveData finds the connection point on first use, Advises a new sink helper, and stores
 * its cookie and delegate in a list. remove_OnReceiveData Unadvises the first helper with an equal
 * delegate; if that was the last helper, it releases the connection point so the next add starts
 * again from Init. Both methods run under a lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DordaDor
{
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class _ILevelOneGeneral2Events_EventProvider : _ILevelOneGeneral2Events_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        public _ILevelOneGeneral2Events_EventProvider(Object RCWObj)
        {
            // Only stores the container; the cast throws InvalidCastException if the object lacks
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWObj;
        }

        /// <summary>
        /// Called only from the add method, with the lock held and no connection point open; if the
        /// lookup throws, the connection point stays null and the next add retries.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid eventInterfaceId = new Guid(new byte[] { 186, 100, 42, 75, 195, 23, 135, 74, 157, 171, 197, 44, 140, 204, 11, 139 });
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnReceiveData(_ILevelOneGeneral2Events_OnReceiveDataEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILevelOneGeneral2Events_SinkHelper EventSinkHelper = new _ILevelOneGeneral2Events_SinkHelper();
                int tmp_Cookie;
                // Each add gets its own cookie, so the same delegate added twice needs two
                // removes.
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                EventSinkHelper.m_OnReceiveDataDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnReceiveData(_ILevelOneGeneral2Events_OnReceiveDataEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // Null before the first add and after teardown, making a remove in those states a
                // no-op.
                if (m_aEventSinkHelpers != null)
                {
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILevelOneGeneral2Events_SinkHelper EventSinkHelper = (_ILevelOneGeneral2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnReceiveDataDelegate != null
                                        && EventSinkHelper.m_OnReceiveDataDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Count is the size before RemoveAt, so 1 here means the list just
                            // became empty and the connection point is released.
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
        /// Runs Finalize now and stops the garbage collector from running it again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
